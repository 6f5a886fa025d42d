/*
 * Holds a version string, empty until SetVersion assigns it.
 */
using UnityEngine;


public class VersionStorage : MonoBehaviour {

    public string mVersion = string.Empty;

    public void SetVersion(string version)
    {
        mVersion = version;
    }

}
