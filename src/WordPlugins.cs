/*
 * Holds the string key RefreshEnergy as a shared read-only static field.
 */
using PendingList;
using SunX;
using UnityEngine;


public class WordPlugins
{
    public static readonly string RefreshEnergy = "RefreshEnergy";
}
