/*
 * Defines a six-value enum; POA is 0 and the default, PTC is 5.
 */
using UnityEngine;

namespace GunGrades
{
    public enum Primary
    {
        POA,
        POB,
        POC,
        PTA,
        PTB,
        PTC,
    }

}
