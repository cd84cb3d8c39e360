/*
 * Declares an empty interface and a component class that implements it, with no members.
 */
using UnityEngine;

public interface ITestInterface
{
}

public class InterfaceTest : MonoBehaviour, ITestInterface
{
}
