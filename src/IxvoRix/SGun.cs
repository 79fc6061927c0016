/*
 * Defines a three-value enum; SGA is 0 and the default, SGC is 2.
 */
using UnityEngine;

namespace IxvoRix
{
    public enum SGun
    {
        SGA,
        SGB,
        SGC,
    }
}
