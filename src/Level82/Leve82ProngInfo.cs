/*
 * Moves a prong between preset local positions picked by a 10-degree rotation band, enables its
 * collider only in two configured bands, and plays a short press animation when tapped.
 * LevelController82 pushes bands through f_SetPosition, and a tap on the winning prong calls back
 * into its LevelFinish.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class Leve82ProngInfo : MonoBehaviour
	{
		public enum Degreeses
		{
			D0_10,
			D10_20,
			D20_30,
			D30_40,
			D40_50,
			D50_60,
			D60_70,
			D70_80,
			D80_90,
			D90_100,
			D100_110,
			D110_120,
			D120_130,
			D130_140,
			D140_150,
			D150_160,
			D160_170,
			D170_180,
			D180_190,
			D190_200,
			D200_210,
			D210_220,
			D220_230,
			D230_240,
			D240_250,
			D250_260,
			D260_270,
			D270_280,
			D280_290,
			D290_300,
			D300_310,
			D310_320,
			D320_330,
			D330_340,
			D340_350,
			D350_359
		}

		[System.Serializable]
		public struct Info
		{
			public Degreeses m_degreeses;
			public Vector3 m_position;
		}

		[SerializeField]
		private Degreeses m_colliderOnDegreesFirst;
		[SerializeField]
		private Degreeses m_colliderOnDegreesSecond;
		[SerializeField]
		private Collider2D m_colliderOwn;
		[SerializeField] private List<Info> l_info = new List<Info> ();
		[SerializeField] private LevelController82 m_levelController;
		public bool b_isWinProng;
		private bool b_isActive = true;
		private Vector3 m_currentPos;

		public void f_SetPosition (Degreeses degr) 
		{
			// Find returns a default Info when no entry has this band, so an unlisted band tweens
			// the prong to the local origin.
			var info = l_info.Find (p => p.m_degreeses == degr);
			transform.DOLocalMove (info.m_position, 0.2f);

			// The collider is live only while the band equals one of the two configured bands and
			// is switched off in every other band.
			if (m_colliderOnDegreesFirst == degr || m_colliderOnDegreesSecond == degr) 
			{
				if(m_colliderOwn != null)
				{
					m_colliderOwn.enabled = true;
				}
			} 
			else 
			{
				if(m_colliderOwn != null)
				{
					m_colliderOwn.enabled = false;
				}
			}
		}

		public void f_TapOnBtn ()
		{
			// b_isActive stays false for about 0.95 s (0.5 s out, then 0.45 s into the return), so
			// taps during that time are ignored.
			if (b_isActive) 
			{
				b_isActive = false;
				StartCoroutine ("EnumTapBtn");
			}
		}

		private IEnumerator EnumTapBtn ()
		{
			m_currentPos = transform.localPosition;
			transform.DOLocalMove (new Vector3 (0.1f, 0, 0), 0.5f);
			yield return new WaitForSeconds (0.5f);
			transform.DOLocalMove (m_currentPos, 0.5f);
			if (b_isWinProng)
			{
				m_levelController.LevelFinish ();
			}
			yield return new WaitForSeconds (0.45f);
			b_isActive = true;
		}
	}
}
