/*
 * Turns the given GameObject on or off by calling SetActive with true or false.
 */
using UnityEngine;

public class UIButtonActive : MonoBehaviour {

    public void Active(GameObject button)
    {
        button.SetActive(true);
    }

    public void InActive(GameObject button)
    {
        button.SetActive(false);
    }
}
