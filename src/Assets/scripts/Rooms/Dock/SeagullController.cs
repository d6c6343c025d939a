/*
 * Holds two GameObject references set from outside; its Start and Update are empty, so it does
 * nothing.
 */
using UnityEngine;

public class SeagullController : MonoBehaviour
{
    public GameObject Straight;
    public GameObject Turn;
    
    // Initialization
    void Start() {}

    // Update
    void Update() {}
}
