/*
 * Solves a sliding-tile board by breadth-first search over tile arrangements and returns the names
 * of the tiles to tap, in order. Arrangements are keyed as comma-joined strings, and each new one
 * records its parent and the moved tile so the path can be rebuilt.
 */
using System.Collections.Generic;
using System.Linq;
using DraleRa;
using UnityEngine;

namespace Tests
{
    /// <summary>Finds the taps that put a sliding-tile board back in order (breadth-first over the board's states).</summary>
    public static class SlidingPuzzle
    {
        public static string[] Solve(ST_PuzzleDisplay board)
        {
            int w = board.Width, h = board.Height, n = w * h;
            // Cells are numbered row by row (y * w + x); each holds a tile's list index, and -1
            // marks the empty cell.
            var start = new int[n];
            for (int i = 0; i < n; i++) start[i] = -1;
            for (int t = 0; t < board.allPuzzleTile.Count; t++)
            {
                Vector2Int at = Location(board, board.allPuzzleTile[t]);
                start[at.y * w + at.x] = t;
            }
            // Solved means tile i sits in cell i with the last cell empty; on 3x3 that is
            // 0,…,7,-1.
            string goal = Key(Enumerable.Range(0, n).Select(i => i < n - 1 ? i : -1).ToArray());
            var previous = new Dictionary<string, (string, int)> { [Key(start)] = (null, -1) };
            var queue = new Queue<int[]>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                int[] state = queue.Dequeue();
                string key = Key(state);
                if (key == goal)
                {
                    var taps = new List<string>();
                    // Walks parent keys from the goal back to the start, whose parent is null;
                    // reversing puts the first tap first.
                    for (var k = key; previous[k].Item1 != null; k = previous[k].Item1) taps.Add(board.allPuzzleTile[previous[k].Item2].name);
                    taps.Reverse();
                    return taps.ToArray();
                }
                int gap = System.Array.IndexOf(state, -1);
                // Left and right become -1 at edge columns so moves never wrap rows.
                foreach (int next in new[] { gap - w, gap + w, gap % w > 0 ? gap - 1 : -1, gap % w < w - 1 ? gap + 1 : -1 })
                {
                    if (next < 0 || next >= n) continue;
                    var moved = (int[])state.Clone();
                    moved[gap] = state[next];
                    moved[next] = -1;
                    string movedKey = Key(moved);
                    if (previous.ContainsKey(movedKey)) continue;
                    // Only first visits are recorded, so the rebuilt path is a shortest one.
                    previous[movedKey] = (key, state[next]);
                    queue.Enqueue(moved);
                }
            }
            return new string[0];
        }

        /// <summary>The tile's cell on the board, read from where it stands.</summary>
        public static Vector2Int Location(ST_PuzzleDisplay board, Renderer tile)
        {
            Vector3 p = tile.transform.localPosition / board.tileSize;
            // With a centred board and y up, on 3x3 x = -1 gives column 0 and y = 1 gives row 0.
            return new Vector2Int(Mathf.RoundToInt(p.x + (board.Width - 1) / 2f), Mathf.RoundToInt((board.Height - 1) / 2f - p.y));
        }

        static string Key(int[] state) { return string.Join(",", state); }
    }
}
