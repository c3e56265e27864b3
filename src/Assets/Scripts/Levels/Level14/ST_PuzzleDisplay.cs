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
		public List<ST_PuzzleTile> allPuzzleTile = new List<ST_PuzzleTile>();     // Плитки по порядку собранной доски, последняя клетка пустая
		public Renderer whitePart;                                               // Недостающая часть, видна когда доска собрана
		public ILevelController levelController;
		public bool canMove;

		private Vector2Int gap;

		void Start()
		{
			for (int i = 0; i < allPuzzleTile.Count; i++)
			{
				allPuzzleTile[i].correctLocation = new Vector2Int(i % Width, i / Width);
				Place(allPuzzleTile[i], allPuzzleTile[i].correctLocation);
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
				Slide(TileAt(from));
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
				ST_PuzzleTile tile = hit.collider.GetComponent<ST_PuzzleTile>();
				MeshCollider mesh = tile != null ? tile.GetComponent<MeshCollider>() : null;   // Выключенный MeshCollider: плитка больше не нажимается
				if (tile != null && tile.enabled && (mesh == null || mesh.enabled) && allPuzzleTile.Contains(tile) && IsNextToGap(tile))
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

		private bool IsNextToGap(ST_PuzzleTile tile)
		{
			Vector2Int d = tile.gridLocation - gap;
			return Mathf.Abs(d.x) + Mathf.Abs(d.y) == 1;
		}

		private void Slide(ST_PuzzleTile tile)
		{
			Vector2Int to = gap;
			gap = tile.gridLocation;
			Place(tile, to);
		}

		private void Place(ST_PuzzleTile tile, Vector2Int location)
		{
			tile.gridLocation = location;
			tile.transform.localPosition = new Vector3((location.x - (Width - 1) / 2f) * tileSize, ((Height - 1) / 2f - location.y) * tileSize, 0f);
		}

		private ST_PuzzleTile TileAt(Vector2Int location)
		{
			return allPuzzleTile.Find(t => t.gridLocation == location);
		}

		private bool IsSolved()
		{
			return allPuzzleTile.TrueForAll(t => t.gridLocation == t.correctLocation);
		}
	}

	/// <summary>
	/// Плитка пятнашек: где она сейчас и где её место
	/// </summary>
	public class ST_PuzzleTile : MonoBehaviour
	{
		public Vector2Int gridLocation;
		public Vector2Int correctLocation;
	}
}
