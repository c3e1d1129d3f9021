/*
 * Keeps a process-wide cache of bitmaps, loaded from files or built-in templates and optionally
 * bordered, filtered, shadowed or reflected. Each entry records file name, border type, scale,
 * outline, filter and a kind code (2 image, 4 shadow, 5 reflection, per the code's own notes). The
 * Get methods return the first entry matching their key before building a new one. The same bitmap
 * object is returned on every hit, so callers with equal keys share it. Dispose only marks an
 * entry unless available memory is low, while CleanDisposed and both Clean methods dispose bitmaps
 * and remove their entries.
 */
using System.IO;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.Tools
{
    internal class SEResourceManager
    {
		/// <summary>
		/// Searched front to back, so the oldest matching entry wins.
		/// </summary>
		private static List<TResources> _resources = new List<TResources> ();

		private class TResources
		{
			public string _name;
			public int _bt;
			public int _ow;
			public Color _oc;
			public Bitmap _bmp; 
			public float _scale;
			public int _type;
			/// <summary>
			/// Set when a caller releases the bitmap through Dispose and cleared again when a Get
			/// call hits the entry; CleanDisposed frees only entries with this flag set.
			/// </summary>
			public bool _disposed;
			public int _fx;
		}

		public SEResourceManager ()
        {
        }

		public static void Dump()
		{
		}

		public static void Clean()
		{
			foreach( TResources r in _resources )
			{
				// Disposes every cached bitmap before emptying the list, so any bitmap previously
				// handed out by a Get method becomes unusable.
				r._bmp.Dispose();
			}
			_resources.Clear();
		}

		public static void Clean( System.Drawing.Image bmp )
		{
			foreach( TResources r in _resources )
			{
				if( r._bmp == bmp )
				{
					Clean( r );
					// Returning right after Clean is required, because Clean removes the entry
					// from the list being enumerated and continuing the foreach would throw.
					return;
				}
			}
		}

		private static void Clean( TResources r )
		{
			r._bmp.Dispose();
			_resources.Remove( r );

			Log.WriteInFile( "RM::Clean " + r._name + " nbr res:" + _resources.Count.ToString() );
			Dump();
		}

		public static void Dispose( System.Drawing.Image bmp )
		{
			Dump();
			int avail = GeneralTool.GetMemoryAvailable();
			Log.WriteInFile( "RM::Available RAM:" + avail.ToString() + " MB" );

			foreach( TResources r in _resources )
			{
				if( r._bmp == bmp )
				{
					// With more than 200 available (logged as MB) the bitmap stays cached but
					// marked, so a later Get can reuse it; with, say, 150 available it is freed at
					// once.
					r._disposed = true;

					//tag as natif
					if( avail > 200 )
						return;

					// natif
					Clean( r );
					return;
				}
			}
		}

		public static void CleanDisposed()
		{
			Dump();
			// Matches are gathered into a separate list first because Clean removes entries from
			// _resources, which must not change while being enumerated.
			List<TResources> to_delete = new List<TResources>();

			foreach( TResources r in _resources )
			{
				if( r._disposed )
				{
					to_delete.Add( r );
				}
			}

			foreach( TResources r in to_delete )
			{
				Clean( r );
			}
		}

        public static Bitmap GetImage(string filename)
        {
            // Defaults: no size, scale 1, no alpha mode, no border, no outline, white outline
            // colour and no filter.
            return GetImage(filename, 0, 0, 1, false, 0);
        }

        public static Bitmap GetImage(string filename,int rh,int rw,float scale,bool alphamode,int borderType)
        {
            return GetImage(filename,rh,rw,scale,alphamode,borderType,0, Color.White, 0 );
        }

        public static Bitmap GetImage( string filename, int rh, int rw, float scale, bool alphamode, int borderType, int filter )
        {
            return GetImage( filename, rh, rw, scale, alphamode, borderType, 0, Color.White, filter );
        }

        public static Bitmap GetImage( string filename, int rh, int rw, float scale, bool alphamode, int borderType, int outlineWidth, Color outlineColor, int filter )
        {
			Dump();

			foreach( TResources r in _resources )
            {
                // A request without border or outline returns a kind-0 entry with the same name
                // and filter regardless of scale. Otherwise a kind-2 entry must match name,
                // border, scale, outline and filter exactly. The rh, rw and alphamode arguments
                // are in neither test, so a hit ignores them.
                if (r._name == filename && borderType == 0 && r._type == 0 && outlineWidth == 0 && r._fx == filter )//no border and outline
                {
					r._disposed = false;
					return r._bmp;
                }

                if (r._name == filename && r._bt == borderType && r._scale == scale && r._ow == outlineWidth && r._oc == outlineColor && r._fx == filter && r._type == 2 )
                {
					r._disposed = false;
					return r._bmp;
                }
            }

			TResources res = new TResources();
            res._name = filename;
			res._bt = borderType;
			res._scale = scale;
			res._ow = outlineWidth;
			res._oc = outlineColor;
			res._type = 2;// Image
			res._fx = filter;
			res._disposed = false;

            Bitmap tmp = null;

			// These two placeholder names load built-in resource images instead of reading a file.
			if( filename == "<TEMPLATE_IMAGE>" )
			{
				tmp = GalleNia.Properties.Resources.image;
			}
			else
				if( filename == "<TEMPLATE_MOVIE>" )
			{
				tmp = GalleNia.Properties.Resources.default_movie;
			}
			else
			{
				tmp = GeneralTool.LoadImageFromFile( filename ) as Bitmap;
				// Approximate size in KB at 4 bytes per pixel; for example, 800 by 600 gives
				// 1,920,000 bytes, divided by 1024 is 1875.
				int size = tmp.Width * tmp.Height * 4 / 1024;
				string msg = ";RM;" + filename + ";" + scale.ToString() + ";" + alphamode.ToString() + ";" + borderType.ToString() + ";" + outlineWidth.ToString() + ";" + outlineColor.R.ToString() + ";" + outlineColor.G.ToString() + ";" + outlineColor.B.ToString() +  ";" + size;
				Log.WriteInFile( msg );
			}

            // Without border or outline the loaded bitmap itself is cached; otherwise the bordered
            // result is cached and the intermediate bitmap disposed.
            if ( borderType == 0 && outlineWidth == 0 )//no border and outline
			{
				res._bmp = tmp;
			}
			else
			{
				//apply border
				res._bmp = Borders.Create( tmp, rw, rh, borderType, outlineWidth, outlineColor, scale, alphamode );
				tmp.Dispose();
			}

			// Filtering yields a new bitmap, so the unfiltered one is disposed and replaced in the
			// entry.
			if(filter > 0)
			{
				Bitmap filterTmp = ImageFilter.AddFilter( res._bmp, filter );
				res._bmp.Dispose();
				res._bmp = filterTmp;
			}

			_resources.Add( res );
			Log.WriteInFile( "RM::GetImage " + res._name + " nbr res:" + _resources.Count.ToString() );
			return res._bmp;
        }

        public static Bitmap GetShadow( string filename, int rh, int rw, float scale, bool alphamode, int borderType, int outlineWidth, Color outlineColor, int filter )
        {
			foreach( TResources r in _resources )
			{
				if( r._name == filename && r._bt == borderType && r._scale == scale && r._ow == outlineWidth && r._oc == outlineColor && r._fx == filter && r._type == 4 )
				{
					r._disposed = false;
					return r._bmp;
				}
			}

			TResources res = new TResources();
			res._name = filename;
			res._bt = borderType;
			res._scale = scale;
			res._ow = outlineWidth;
			res._oc = outlineColor;
			res._type = 4;// shadow
			res._fx = filter;
			res._disposed = false;

			// Going through GetImage caches or reuses the base image as its own entry, alongside
			// the kind-4 shadow entry added here.
			Bitmap img = GetImage( filename, rh, rw, scale, alphamode, borderType, outlineWidth, outlineColor, filter );
			res._bmp = GeneralTool.CreateShadow( img );

			_resources.Add( res );
			return res._bmp;
        }

        public static Bitmap GetReflection( string filename, int rh, int rw, float scale, bool alphamode, int borderType, int outlineWidth, Color outlineColor, int filter )
        {
			foreach( TResources r in _resources )
			{
				if( r._name == filename && r._bt == borderType && r._scale == scale && r._ow == outlineWidth && r._oc == outlineColor && r._fx == filter && r._type == 5 )
				{
					r._disposed = false;
					return r._bmp;
				}
			}

			TResources res = new TResources();
			res._name = filename;
			res._bt = borderType;
			res._scale = scale;
			res._ow = outlineWidth;
			res._oc = outlineColor;
			res._fx = filter;
			res._type = 5;// reflection
			res._disposed = false;

			Bitmap img = GetImage( filename, rh, rw, scale, alphamode, borderType, outlineWidth, outlineColor, filter );
			// Same scheme as GetShadow, with kind 5, deriving the reflection from the cached base
			// image.
			res._bmp = GeneralTool.CreateReflection( img );

			_resources.Add( res );
			return res._bmp;
        }

    }
}
