/*
 * Partial Map type; this part holds only empty Start and Update methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class Map
{
    void Start()
    {

    }

    void Update()
    {

    }
}
