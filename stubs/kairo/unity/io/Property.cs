// Stand-in for the in-house framework's kairo.unity.io.Property: a save record of nested properties, ints, longs, strings and byte blocks.
using System;
using java.io;

namespace kairo.unity.io
{
	/// <summary>
	/// A save record. The constructor copies its defaults; Load overwrites them with what a record
	/// holds, so an older, shorter record keeps the defaults for what it lacks.
	/// </summary>
	public class Property
	{
		public Property[] pros;
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		public Property()
			: this(null, null, null, null, null)
		{
		}

		/// <summary>Copies the defaults (nested properties too); null gives an empty array.</summary>
		public Property(Property[] pros, int[] ints, long[] lngs, string[] strs, byte[][] bins)
		{
			this.pros = new Property[pros == null ? 0 : pros.Length];
			for (int i = 0; i < this.pros.Length; i++)
			{
				this.pros[i] = pros[i] == null ? null : pros[i].Copy();
			}
			this.ints = ints == null ? new int[0] : (int[])ints.Clone();
			this.lngs = lngs == null ? new long[0] : (long[])lngs.Clone();
			this.strs = strs == null ? new string[0] : (string[])strs.Clone();
			this.bins = new byte[bins == null ? 0 : bins.Length][];
			for (int i = 0; i < this.bins.Length; i++)
			{
				this.bins[i] = bins[i] == null ? null : (byte[])bins[i].Clone();
			}
		}

		private Property Copy()
		{
			return new Property(pros, ints, lngs, strs, bins);
		}

		/// <summary>The record's bytes, read back by Load.</summary>
		public byte[] ToByteArray()
		{
			ByteArrayOutputStream bout = new ByteArrayOutputStream();
			Write(bout);
			return bout.ToByteArray();
		}

		private void Write(OutputStream o)
		{
			StreamUtil.WriteInt(o, pros.Length);
			for (int i = 0; i < pros.Length; i++)
			{
				(pros[i] ?? new Property()).Write(o);
			}
			StreamUtil.WriteInt(o, ints.Length);
			for (int i = 0; i < ints.Length; i++)
			{
				StreamUtil.WriteInt(o, ints[i]);
			}
			StreamUtil.WriteInt(o, lngs.Length);
			for (int i = 0; i < lngs.Length; i++)
			{
				StreamUtil.WriteLong(o, lngs[i]);
			}
			StreamUtil.WriteInt(o, strs.Length);
			for (int i = 0; i < strs.Length; i++)
			{
				StreamUtil.WriteString(o, strs[i]);
			}
			StreamUtil.WriteInt(o, bins.Length);
			for (int i = 0; i < bins.Length; i++)
			{
				if (bins[i] == null)
				{
					StreamUtil.WriteInt(o, -1);
					continue;
				}
				StreamUtil.WriteInt(o, bins[i].Length);
				StreamUtil.WriteBytes(o, bins[i]);
			}
		}

		/// <summary>
		/// Reads a record written by ToByteArray over the current values: each stored entry replaces
		/// the one at its index, arrays grow when the record holds more, and entries the record
		/// lacks keep their current (default) values. Short or corrupt data throws.
		/// </summary>
		public void Load(byte[] data)
		{
			Read(new ByteArrayInputStream(data));
		}

		private void Read(InputStream s)
		{
			int n = Grow(s, ref pros);
			for (int i = 0; i < n; i++)
			{
				if (pros[i] == null)
				{
					pros[i] = new Property();
				}
				pros[i].Read(s);
			}
			n = Grow(s, ref ints);
			for (int i = 0; i < n; i++)
			{
				ints[i] = StreamUtil.ReadInt(s);
			}
			n = Grow(s, ref lngs);
			for (int i = 0; i < n; i++)
			{
				lngs[i] = StreamUtil.ReadLong(s);
			}
			n = Grow(s, ref strs);
			for (int i = 0; i < n; i++)
			{
				strs[i] = StreamUtil.ReadString(s);
			}
			n = Grow(s, ref bins);
			for (int i = 0; i < n; i++)
			{
				int len = StreamUtil.ReadInt(s);
				bins[i] = len < 0 ? null : StreamUtil.ReadBytes(s, len);
			}
		}

		/// <summary>Reads an entry count and grows the array to hold that many.</summary>
		private static int Grow<T>(InputStream s, ref T[] a)
		{
			int n = StreamUtil.ReadInt(s);
			if (n > a.Length)
			{
				Array.Resize(ref a, n);
			}
			return n;
		}
	}
}
