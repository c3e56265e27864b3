using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// This component carries only a name string per button and has no behaviour of its own.
	/// </summary>
	public class Level4ButtonsInfo : MonoBehaviour
	{
		public string nameButton;
	}
}
