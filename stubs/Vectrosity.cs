// Stand-in for Vectrosity (the line renderer; plain): lines are registered and reported, not drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum EndCap { None }

	public class RefInt
	{
		public int i;

		public RefInt(int value)
		{
			i = value;
		}
	}

	public class VectorLine
	{
		public string name;
		public int pointCount;

		/// <summary>
		/// Material and width are ignored here; only the name and the point count are kept.
		/// </summary>
		public VectorLine(bool usePoints, string name, Vector2[] points, Material material, float width) : this(name, points.Length) { }
		public VectorLine(bool usePoints, string name, List<Vector2> points, Material material, float width) : this(name, points.Count) { }
		public VectorLine(bool usePoints, string name, Vector3[] points, Material material, float width) : this(name, points.Length) { }
		public VectorLine(bool usePoints, string name, List<Vector3> points, Material material, float width) : this(name, points.Count) { }

		VectorLine(string name, int pointCount)
		{
			this.name = name;
			this.pointCount = pointCount;
		}

		public static void Destroy(ref VectorLine line)
		{
			if (line != null)
			{
				Engine.Log("line destroyed " + line.name);
			}
			line = null;
		}
	}

	public static class VectorManager
	{
		static readonly List<VectorLine> lines = new List<VectorLine>();
		static readonly List<RefInt> numbers = new List<RefInt>();

		public static void VisibilitySetup(Transform thisTransform, VectorLine line, out RefInt objectNumber)
		{
			objectNumber = new RefInt(lines.Count);
			lines.Add(line);
			numbers.Add(objectNumber);
		}

		/// <summary>
		/// Only logs the name and point count; unlike Vectrosity, nothing is drawn.
		/// </summary>
		public static void DrawArrayLine2(int i)
		{
			Engine.Log("line drawn " + lines[i].name + " " + lines[i].pointCount);
		}

		/// <summary>Removes entry i; the entries after it move down one, and their numbers with them.</summary>
		public static void VisibilityRemove(int i)
		{
			Engine.Log("line removed " + lines[i].name);
			lines.RemoveAt(i);
			numbers.RemoveAt(i);
			for (int j = i; j < numbers.Count; j++)
			{
				numbers[j].i--;
			}
		}
	}
}
