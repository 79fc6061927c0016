/*
 * Defines a three-value enum; SOA is 0 and the default, SOC is 2.
 */
using UnityEngine;


namespace GunGrades
{
    public enum Secondary
    {
        SOA,
        SOB,
        SOC,
    }
}
