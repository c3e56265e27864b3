/*
 * Declares a MonoBehaviour with no members, so attaching it adds no behavior.
 */
namespace DraleRa
{
	using UnityEngine;
	using UnityEngine.UI;


	public class MicInput : MonoBehaviour
	{

	}
}
