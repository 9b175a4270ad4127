// Stand-in for the in-house framework's kairo.unity.util.JTool: Java-style multi-dimensional arrays.
using System;

namespace kairo.unity.util
{
	public static class JTool
	{
		/// <summary>A jagged array of type T (e.g. int[][][]) with the given lengths, every level allocated, like Java's new int[a][b][c].</summary>
		public static T MakeArray<T>(int[] dims)
		{
			return (T)(object)Make(typeof(T), dims, 0);
		}

		private static Array Make(Type arrayType, int[] dims, int level)
		{
			Type element = arrayType.GetElementType();
			Array a = Array.CreateInstance(element, dims[level]);
			if (level + 1 < dims.Length)
			{
				for (int i = 0; i < a.Length; i++)
				{
					a.SetValue(Make(element, dims, level + 1), i);
				}
			}
			return a;
		}
	}
}
