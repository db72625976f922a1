using UnityEngine;

/// <summary>
/// Marks an object that attackers can damage.
/// </summary>
public class CustomDamager : MonoBehaviour
{
}
