/*
 * Defines a two-value enum; Easy is 0 and the default, Pro is 1.
 */
using UnityEngine;
namespace QuickRaceStates
{
    public enum RaceState
    {
        Easy,
        Pro
    }
}
