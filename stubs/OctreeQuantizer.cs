// Stand-in for the Octree colour quantizer that GifHelper (src/SelraFen/GifHelper.cs) uses to
// reduce an image to a GIF palette. The original is outside code that no package provides; this
// is a small working replacement with the members GifHelper calls: the constructor and Quantize.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GalleNia.SelraFen
{
	/// <summary>
	/// Octree colour quantizer: every pixel colour is filed in a tree of up to maxColorBits levels
	/// (one bit of red, green and blue per level), then the deepest branches are merged into their
	/// parent until no more than maxColors leaves remain. Each leaf gives one palette entry, the
	/// average of the colours filed under it. Alpha is ignored, as a GIF palette has none.
	/// </summary>
	public class OctreeQuantizer
	{
		private class Node
		{
			public Node[] Children = new Node[8];
			public bool Leaf;
			public int Count;
			public long Red, Green, Blue;
			public int Index;
		}

		private int _maxColors;
		private int _maxColorBits;
		private Node _root;
		private int _leafCount;
		// Nodes with children, per level, so that the deepest ones can be merged first.
		private List<Node>[] _reducible;

		/// <summary>
		/// maxColors is kept within 1..256 (an 8 bpp palette), maxColorBits within 1..8.
		/// </summary>
		public OctreeQuantizer(int maxColors, int maxColorBits)
		{
			_maxColors = Math.Max(1, Math.Min(256, maxColors));
			_maxColorBits = Math.Max(1, Math.Min(8, maxColorBits));
		}

		/// <summary>
		/// Returns a new 8 bpp indexed bitmap of the same size whose pixels use at most maxColors
		/// palette entries. The source bitmap is left unchanged.
		/// </summary>
		public Bitmap Quantize(Bitmap source)
		{
			int w = source.Width;
			int h = source.Height;
			int[] argb = new int[w * h];
			BitmapData src = source.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < h; y++)
			{
				Marshal.Copy(IntPtr.Add(src.Scan0, y * src.Stride), argb, y * w, w);
			}
			source.UnlockBits(src);

			_root = new Node();
			_leafCount = 0;
			_reducible = new List<Node>[_maxColorBits];
			for (int i = 0; i < _maxColorBits; i++)
			{
				_reducible[i] = new List<Node>();
			}

			foreach (int c in argb)
			{
				AddColor(c);
			}
			while (_leafCount > _maxColors)
			{
				Reduce();
			}

			Bitmap result = new Bitmap(w, h, PixelFormat.Format8bppIndexed);
			ColorPalette palette = result.Palette;
			for (int i = 0; i < palette.Entries.Length; i++)
			{
				palette.Entries[i] = Color.Black;
			}
			int next = 0;
			BuildPalette(_root, palette, ref next);
			result.Palette = palette;

			byte[] row = new byte[w];
			BitmapData dst = result.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					row[x] = (byte)FindLeaf(argb[x + y * w]).Index;
				}
				Marshal.Copy(row, 0, IntPtr.Add(dst.Scan0, y * dst.Stride), w);
			}
			result.UnlockBits(dst);

			return result;
		}

		/// <summary>
		/// Child slot at a level: bit (7 - level) of red, green and blue, red the highest.
		/// </summary>
		private static int ChildIndex(int argb, int level)
		{
			int shift = 7 - level;
			return (((argb >> (16 + shift)) & 1) << 2) | (((argb >> (8 + shift)) & 1) << 1) | ((argb >> shift) & 1);
		}

		private void AddColor(int argb)
		{
			Node node = _root;
			for (int level = 0; !node.Leaf; level++)
			{
				if (level == _maxColorBits)
				{
					node.Leaf = true;
					_leafCount++;
					break;
				}
				int i = ChildIndex(argb, level);
				if (node.Children[i] == null)
				{
					node.Children[i] = new Node();
					if (level + 1 < _maxColorBits)
					{
						_reducible[level + 1].Add(node.Children[i]);
					}
				}
				node = node.Children[i];
			}
			node.Count++;
			node.Red += (argb >> 16) & 0xFF;
			node.Green += (argb >> 8) & 0xFF;
			node.Blue += argb & 0xFF;
		}

		/// <summary>
		/// Merges the children of one node from the deepest level that still has any into that
		/// node, which becomes a leaf. All nodes below that level are leaves already, so the
		/// merged children are leaves. The root (level 0) is merged last.
		/// </summary>
		private void Reduce()
		{
			int level = _maxColorBits - 1;
			while (level > 0 && _reducible[level].Count == 0)
			{
				level--;
			}
			Node node;
			if (level == 0)
			{
				node = _root;
			}
			else
			{
				node = _reducible[level][_reducible[level].Count - 1];
				_reducible[level].RemoveAt(_reducible[level].Count - 1);
			}
			for (int i = 0; i < 8; i++)
			{
				Node child = node.Children[i];
				if (child != null)
				{
					node.Count += child.Count;
					node.Red += child.Red;
					node.Green += child.Green;
					node.Blue += child.Blue;
					node.Children[i] = null;
					_leafCount--;
				}
			}
			node.Leaf = true;
			_leafCount++;
		}

		private void BuildPalette(Node node, ColorPalette palette, ref int next)
		{
			if (node.Leaf)
			{
				node.Index = next;
				palette.Entries[next++] = Color.FromArgb(255, (int)(node.Red / node.Count), (int)(node.Green / node.Count), (int)(node.Blue / node.Count));
				return;
			}
			foreach (Node child in node.Children)
			{
				if (child != null)
				{
					BuildPalette(child, palette, ref next);
				}
			}
		}

		private Node FindLeaf(int argb)
		{
			Node node = _root;
			for (int level = 0; !node.Leaf; level++)
			{
				node = node.Children[ChildIndex(argb, level)];
			}
			return node;
		}
	}
}
