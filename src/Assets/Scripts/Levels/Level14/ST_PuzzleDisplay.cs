using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Пятнашки: доска из плиток с одной пустой клеткой. Плитки перемешиваются так, что их можно собрать;
	/// нажатие на плитку рядом с пустой клеткой двигает её, пока canMove; собранная доска открывает уровень.
	/// </summary>
	public class ST_PuzzleDisplay : MonoBehaviour
	{
		public int Width = 3;
		public int Height = 3;
		public float tileSize = 1f;
		public int shuffleMoves = 40;
		public List<Renderer> allPuzzleTile = new List<Renderer>();     // Плитки по порядку собранной доски, последняя клетка пустая
		public Renderer whitePart;                                               // Недостающая часть, видна когда доска собрана
		public ILevelController levelController;
		public bool canMove;

		private Vector2Int gap;
		private Vector2Int[] location;      // Где сейчас каждая плитка; её место - её номер в allPuzzleTile

		void Start()
		{
			location = new Vector2Int[allPuzzleTile.Count];
			for (int i = 0; i < allPuzzleTile.Count; i++)
			{
				Place(i, Correct(i));
			}
			gap = new Vector2Int(Width - 1, Height - 1);
			Shuffle();
		}

		private void Shuffle()
		{
			Vector2Int[] directions = { Vector2Int.left, Vector2Int.right, Vector2Int.up, Vector2Int.down };
			Vector2Int last = Vector2Int.zero;
			for (int moves = 0; moves < shuffleMoves || IsSolved(); moves++)
			{
				Vector2Int step = directions[Random.Range(0, directions.Length)];
				Vector2Int from = gap + step;
				if (step == -last || from.x < 0 || from.y < 0 || from.x >= Width || from.y >= Height)
				{
					continue;
				}
				Slide(System.Array.IndexOf(location, from));
				last = step;
			}
		}

		void Update()
		{
			if (!canMove || Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began)
			{
				return;
			}
			Vector2 point = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			foreach (var hit in Physics2D.RaycastAll(point, Vector2.zero))
			{
				int tile = allPuzzleTile.FindIndex(t => t.gameObject == hit.collider.gameObject);
				MeshCollider mesh = hit.collider.GetComponent<MeshCollider>();   // Выключенный MeshCollider: плитка больше не нажимается
				if (tile >= 0 && allPuzzleTile[tile].enabled && (mesh == null || mesh.enabled) && IsNextToGap(tile))
				{
					Slide(tile);
					if (IsSolved())
					{
						canMove = false;
						if (whitePart != null)
						{
							whitePart.enabled = true;
						}
						levelController.LevelFinish();
					}
					return;
				}
			}
		}

		private Vector2Int Correct(int tile)
		{
			return new Vector2Int(tile % Width, tile / Width);
		}

		private bool IsNextToGap(int tile)
		{
			Vector2Int d = location[tile] - gap;
			return Mathf.Abs(d.x) + Mathf.Abs(d.y) == 1;
		}

		private void Slide(int tile)
		{
			Vector2Int to = gap;
			gap = location[tile];
			Place(tile, to);
		}

		private void Place(int tile, Vector2Int at)
		{
			location[tile] = at;
			allPuzzleTile[tile].transform.localPosition = new Vector3((at.x - (Width - 1) / 2f) * tileSize, ((Height - 1) / 2f - at.y) * tileSize, 0f);
		}

		private bool IsSolved()
		{
			for (int i = 0; i < location.Length; i++)
			{
				if (location[i] != Correct(i))
				{
					return false;
				}
			}
			return true;
		}
	}
}
