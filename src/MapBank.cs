/*
 * Holds one static shared Map that other scripts read stage data through.
 */
using UnityEngine;

public class MapBank
{
    public static Map myMap = new Map();

    void Start()
    {

    }

    void Update()
    {

    }
}
