/*
 * Empty singleton whose Instance finds one in the scene or creates one.
 */
using UnityEngine;

public class ObjectsResetManager : SingletonForScripts<ObjectsResetManager>
{
}
