// Stand-in for the Unity engine (not Unity itself): scenes and tilemaps, only the members the scripts
// in src/ call and what the host (example/) needs to lay out a map.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The scene is replaced at the next frame, from the host's builder.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

namespace UnityEngine.Tilemaps
{
    // Tiles at cells, each with a colour; cells are cellSize wide, from the object's position.
    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, Color> tiles = new Dictionary<Vector3Int, Color>();
        public Vector3 cellSize = new Vector3(1, 1, 0);

        public void SetTile(Vector3Int position, Color color) => tiles[position] = color;
        public bool HasTile(Vector3Int position) => tiles.ContainsKey(position);
        public Color GetColor(Vector3Int position) => tiles.TryGetValue(position, out Color c) ? c : Color.white;

        public void SetColor(Vector3Int position, Color color)
        {
            if (tiles.ContainsKey(position)) tiles[position] = color;
        }

        public BoundsInt cellBounds => new BoundsInt
        {
            min = new Vector3Int(tiles.Keys.Min(p => p.x), tiles.Keys.Min(p => p.y), tiles.Keys.Min(p => p.z)),
            max = new Vector3Int(tiles.Keys.Max(p => p.x) + 1, tiles.Keys.Max(p => p.y) + 1, tiles.Keys.Max(p => p.z) + 1)
        };

        public Vector3Int WorldToCell(Vector3 world)
        {
            Vector3 local = world - transform.position;
            return new Vector3Int((int)Math.Floor(local.x / cellSize.x), (int)Math.Floor(local.y / cellSize.y), 0);
        }

        public Vector3 CellToWorld(Vector3Int cell) => transform.position + new Vector3(cell.x * cellSize.x, cell.y * cellSize.y, 0);
        public Vector3 GetCellCenterWorld(Vector3Int cell) => CellToWorld(cell) + cellSize / 2;
    }
}
