/*
 * Declares an empty class that imports the editor API but defines no members.
 */
using UnityEngine;
using UnityEditor;

public class PrefabExtensionMenu
{
}
