/*
 * Plays a light pattern when the board button is tapped, and blocks further taps until it ends.
 * The coroutine asks the level controller to evaluate its finish condition, then reads the
 * controller's b_wrightCondition flag. If the flag is set, it walks the controller's
 * l_lvl85btnInfo entries row by row, from Fifth up to First, and lights the lamp for each entry's
 * column. If not, it flashes every lamp red. Either way, the collider and b_canTap are restored at
 * the end.
 */
namespace DraleRa
{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using DG.Tweening;
	
	public class Level85ButtonLight : MonoBehaviour
	{
		[SerializeField]
		private  LevelController85 m_levelController;

		[SerializeField]
		private Collider2D m_boardColliderBtn;

		/// <summary>
		/// Cleared when the coroutine starts and set again only when it ends, so taps during
		/// playback are ignored.
		/// </summary>
		public bool b_canTap;

		[SerializeField]
		private List<SpriteRenderer> l_lights = new List<SpriteRenderer>();


		public void f_TapBtnLights()
		{
			if (b_canTap)
			{ 
				// The coroutine is started by its name string, so renaming EnumTapBtnLights
				// without changing this string stops it from running.
				StartCoroutine("EnumTapBtnLights");
			}
		}

		IEnumerator EnumTapBtnLights()
		{
			b_canTap = false;
			// The flag below is read right after this call, so the branch follows whatever state
			// the call leaves.
			m_levelController.LevelConditionToFinish();
			m_boardColliderBtn.enabled = false;
			if(m_levelController.b_wrightCondition)
			{ 
				// A row with no entries still takes its full 0.7 s, with every lamp dark.
				List<Lvl85BtnInfo> l_info = m_levelController.l_lvl85btnInfo.FindAll(p => p.m_rowInfo == Lvl85BtnInfo.Row.Fifth);
			
				foreach(Lvl85BtnInfo item in l_info)
				{
					if(item.m_colInfo == Lvl85BtnInfo.Col.First)
					l_lights[0].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Second)
					l_lights[1].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Third)
					l_lights[2].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Fourth)
					l_lights[3].DOFade(1f, 0.25f);
				}

				// The 0.25 s fade-in finishes inside this 0.3 s wait, and the fade-out finishes
				// inside the 0.4 s wait. That makes 0.7 s per row, or 3.5 s for all five rows.
				yield return new WaitForSeconds(0.3f);
				l_lights.ForEach(p => p.DOFade(0f, 0.25f));
				yield return new WaitForSeconds(0.4f);

				l_info = m_levelController.l_lvl85btnInfo.FindAll(p => p.m_rowInfo == Lvl85BtnInfo.Row.Fourth);
			
				foreach(Lvl85BtnInfo item in l_info)
				{
					if(item.m_colInfo == Lvl85BtnInfo.Col.First)
					l_lights[0].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Second)
					l_lights[1].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Third)
					l_lights[2].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Fourth)
					l_lights[3].DOFade(1f, 0.25f);
				}

				yield return new WaitForSeconds(0.3f);
				l_lights.ForEach(p => p.DOFade(0f, 0.25f));
				yield return new WaitForSeconds(0.4f);

				l_info = m_levelController.l_lvl85btnInfo.FindAll(p => p.m_rowInfo == Lvl85BtnInfo.Row.Third);
			
				foreach(Lvl85BtnInfo item in l_info)
				{
					if(item.m_colInfo == Lvl85BtnInfo.Col.First)
					l_lights[0].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Second)
					l_lights[1].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Third)
					l_lights[2].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Fourth)
					l_lights[3].DOFade(1f, 0.25f);
				}

				yield return new WaitForSeconds(0.3f);
				l_lights.ForEach(p => p.DOFade(0f, 0.25f));
				yield return new WaitForSeconds(0.4f);

				l_info = m_levelController.l_lvl85btnInfo.FindAll(p => p.m_rowInfo == Lvl85BtnInfo.Row.Second);
			
				foreach(Lvl85BtnInfo item in l_info)
				{
					if(item.m_colInfo == Lvl85BtnInfo.Col.First)
					l_lights[0].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Second)
					l_lights[1].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Third)
					l_lights[2].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Fourth)
					l_lights[3].DOFade(1f, 0.25f);
				}

				yield return new WaitForSeconds(0.3f);
				l_lights.ForEach(p => p.DOFade(0f, 0.25f));
				yield return new WaitForSeconds(0.4f);

				l_info = m_levelController.l_lvl85btnInfo.FindAll(p => p.m_rowInfo == Lvl85BtnInfo.Row.First);
			
				foreach(Lvl85BtnInfo item in l_info)
				{
					if(item.m_colInfo == Lvl85BtnInfo.Col.First)
					l_lights[0].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Second)
					l_lights[1].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Third)
					l_lights[2].DOFade(1f, 0.25f);

					if(item.m_colInfo == Lvl85BtnInfo.Col.Fourth)
					l_lights[3].DOFade(1f, 0.25f);
				}

				yield return new WaitForSeconds(0.3f);
				l_lights.ForEach(p => p.DOFade(0f, 0.25f));
				yield return new WaitForSeconds(0.4f);
			}
			else
			{
				l_lights.ForEach(p => 
				{
					// Red at zero alpha, so the fade-in starts from an invisible red lamp.
					p.color = new Color(230f/255f,0,0,0);
					p.DOFade(1f, 0.4f);
				});

				yield return new WaitForSeconds(0.6f);

				l_lights.ForEach(p => 
				{
					// The 0.5 s fade ends with the 0.5 s wait below. On completion, the lamp
					// returns to transparent white, ready for the row pattern.
					p.DOFade(0f, 0.5f).OnComplete(() => { p.color = new Color(1f,1f,1f,0f); });
				});

				yield return new WaitForSeconds(0.5f);
			}
			
			m_boardColliderBtn.enabled = true;
			b_canTap = true;
		}
	}
}
