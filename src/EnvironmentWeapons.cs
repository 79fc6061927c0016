/*
 * ScriptableObject singleton holding a shootable layer number and a damage value. The first read
 * of Instance creates it in memory with the defaults 11 and 10.
 */
using UnityEngine;

public class EnvironmentWeapons : ScriptableObject {

    private static EnvironmentWeapons instance;

    public int shootableMask = 11;
    public float damage = 10;

    public static EnvironmentWeapons Instance
    {
        get
        {
            if (instance == null)
            {
                instance = CreateInstance<EnvironmentWeapons>();
            }
            return instance;
        }
    }
}
