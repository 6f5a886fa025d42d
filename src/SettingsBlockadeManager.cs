/*
 * Each frame hides whichever object is nearest to mScrollTrans and shows all the others.
 */
using UnityEngine;

public class SettingsBlockadeManager : MonoBehaviour 
{
    public Transform mScrollTrans;
    public GameObject[] mObjects;

    void Update()
    {
        int index = -1;
        // Squared distances are compared, so an object 1000 units or farther away never counts as
        // nearest; if none is closer, all stay shown.
        float shortest = 1000000f;
        float dist = 0f;
        for(int i = 0; i < mObjects.Length; i++)
        {
            dist = (mObjects[i].transform.position - mScrollTrans.position).sqrMagnitude;
            if(dist < shortest)
            {
                index = i;
                shortest = dist;
            }
        }

        for(int i = 0; i < mObjects.Length; i++)
        {
            mObjects[i].SetActive(i != index);
        }
    }
}
