/*
 * Holds one shared static integer that abcfun sets to 1.
 */
using UnityEngine;

public class OutFolderTest
{
	public static int abc;
	public static void abcfun()
	{
		abc = 1;
	}
}
