/*
 * Describes a background element that keeps its parameter string next to its own list of media
 * file names. BG_ handler classes found by reflection fill that list whenever new parameters
 * arrive. That happens through the base Parameters setter, which calls the NewParameters override,
 * or after checkAndUpdateMovieFiles rewrites a missing file path. GetMediaList hands out the live
 * list, so handlers and callers edit it in place. Dump renders the id, type, parameters and media
 * entries as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GalleNia.DataHandling;
using GalleNia.Tools;
using GalleNia.SEControls.SEPropertyGrid;

namespace GalleNia.DataHandling
{
	public class SEBackground : SEBase
	{
		/// <summary>
		/// Type code; checkAndUpdateMovieFiles acts only when it lies between 130 and 139, and may
		/// reset it to 130.
		/// </summary>
		private int _typeID;
		/// <summary>
		/// Version passed to the base by the single-argument constructor.
		/// </summary>
		private const int CURRENT_VERSION = 0;
		private bool _hasSound;
		
		public SEBackground(SEBackground b) : base(b)
		{
			_typeID = b._typeID;
			_hasSound = b._hasSound;
			// The field initializer has already made an empty list, so entries are copied into
			// this instance's own list and later edits to the copy leave the source unchanged.
			foreach (string s in b._mediaList)
			{
				_mediaList.Add(s);
			}
		}
		
		public SEBackground(int id, int version) : base(id, version)
		{
			_typeID = 0;
			_hasSound = false;
		}
		
		public SEBackground(int id) : base(id, CURRENT_VERSION)
		{
			_typeID = 0;
			_hasSound = false;
		}
		
		public int TypeID
		{
			set {_typeID = value;}
			get {return _typeID;}
		}
		public bool HasSound
		{
			set {_hasSound = value;}
			get {return _hasSound;}
		}
		
		private List<string> _mediaList = new List<string>();
		
		/// <summary>
		/// Returns the live list, not a copy, so changes made by a caller show up in later calls
		/// and in Dump.
		/// </summary>
		public override List<string> GetMediaList()
		{
			return _mediaList;
		}
		
		public void ClearMediaList()
		{
			_mediaList.Clear();
		}
		
		public void AddToMediaList(string s)
		{
			_mediaList.Add(s);
		}
		
		/// <summary>
		/// Lets each BG_ class of GalleNia.SelraFen except BG_Interface fill this media list. Every
		/// such class needs a public static int BASE_BACKGROUND_ID and a public static
		/// SetMediaList taking this background. Only classes whose ID is 0 are called: the banner
		/// background BG_BannerBasic, which handles every banner background type.
		/// </summary>
		private void updateMediaList()
		{
			SEFactory factory	= new SEFactory();
			factory.Path 		= "GalleNia.SelraFen";
			factory.ClassStart	= "BG_";
			List<string> classes= factory.getClasses();
			// The list is not cleared here, so what each invoked SetMediaList does with existing
			// entries decides the result.
			for (int i=0; i<classes.Count; i++)
			{
				if (classes[i] != "BG_Interface")
				{
					int type	= (int)Assembly.GetExecutingAssembly().GetType(
											 	factory.Path+"."+classes[i]).GetField("BASE_BACKGROUND_ID").GetValue(null);
					if (type == 0)
					{
						Object[] param	= new Object[1];
						param[0]		= this;
						// With no binder and no target object, this calls the public static
						// SetMediaList and passes this instance as its only argument.
						Assembly.GetExecutingAssembly().GetType(
										 factory.Path+"."+classes[i]).InvokeMember("SetMediaList",
										                                                      BindingFlags.Static |
										                                                      BindingFlags.Public |
										                                                      BindingFlags.InvokeMethod,
										                                                      null,null,param);
					}
				}
			}
		}
		
		public void checkAndUpdateMovieFiles()
		{
			// Integer division lets only TypeID 130 to 139 through: 135/10 is 13 and goes on,
			// while 140/10 is 14 and returns.
			if ((TypeID/10) != 13)
			{
				return;
			}
			// The parser reads fields in fixed order, three integers and then the path, so the
			// file path is the fourth field.
			ParameterParser pp	= new ParameterParser(_parameters);
			int totalTime	= pp.GetInt();
			int startTime	= pp.GetInt();
			int endTime		= pp.GetInt();
			string oldFile	= pp.GetPath();
			string newFile	= string.Empty;
			// Paths starting with \Data\ are checked under the application directory; a missing
			// file is swapped for a temp file name and the type is set to 130.
			if (oldFile.StartsWith("\\Data\\"))
			{
				try
				{
					if (!File.Exists(GeneralTool.GetAppDir()+oldFile))
					{
						newFile		= GeneralTool.GetTmpFilename(oldFile);
						TypeID		= 130;
					}
				}
				catch (Exception)
				{
				}
			}
			// Template paths are checked as given; if both tests match, this one's newFile is
			// kept. Exceptions in either check are swallowed and leave newFile as it was.
			if (oldFile.Contains("BGTemplates\\"))
			{
				try
				{
					string fullfile	= oldFile;
					if (!File.Exists(fullfile))
					{
						newFile	= GeneralTool.GetTmpFilename(fullfile);
						TypeID	= 130;					
					}
				}
				catch (Exception)
				{
				}
			}
			if (newFile!=string.Empty)
			{
				// a conversion is needed, perform a global update on the parameters
				_parameters	= _parameters.Replace(oldFile, newFile);
				
				// _parameters was written directly, which skips the Parameters setter and its
				// NewParameters hook, so the list is rebuilt by this explicit call.
				updateMediaList();
			}
		}
		
		/// <summary>
		/// The base Parameters setter calls this after storing the new string, so the handlers see
		/// the new parameters when they fill the list.
		/// </summary>
		protected override void NewParameters()
		{
			updateMediaList();
		}
		
		public string Dump()
		{
			string res	= string.Empty;
			res			+= "SEBackground dump\n";
			res			+= "ID: "+ID+"\n";
			res 		+= "Type: "+_typeID+"\n";
			res 		+= "Parameters: "+_parameters+"\n";
			List<string> lst = GetMediaList();
			res			+= "Media List:\n";
			foreach (string s in lst)
			{
				res		+= s + "\n";
			}
			return res;
		}
	}
}
