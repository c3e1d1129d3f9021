/*
 * Base data element holding an id, a version and a parameter string, with virtual hooks for
 * subclasses. Setting Parameters stores the string and then calls NewParameters. Reading
 * Parameters or ParametersForPlayer first calls RecomputeParameters, so a subclass can rebuild the
 * string from its own state. The three path-list methods turn media names from the GetMediaList
 * family into full paths by a location rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalleNia.SEControls.SEPropertyGrid;

namespace GalleNia.DataHandling
{
	public class SEBase : SEBasePropertyComponent
	{
		private int _id;
		private int _version;
		/// <summary>
		/// Subclasses can write this directly, which skips the NewParameters hook.
		/// </summary>
		protected string _parameters;
		
		public SEBase(SEBase b) : base(b)
		{
			_id		= b._id;
			_version= b._version;
			_parameters	= b._parameters;
		}
		
		public SEBase(int ID)
		{
			_id		= ID;
			_version= 0;
			_parameters		= string.Empty;
		}
		
		public SEBase(int id, int version)
		{
			_id		= id;
			_version= version;
			_parameters		= string.Empty;
		}
		
		[Browsable(false)]
		public int ID
		{
			set { _id = value; }
			get { return _id; }
		}
		
		[Browsable(false)]
		public int Version
		{
			set { _version = value; }
			get { return _version; }
		}
		
		public string Parameters
		{
			set { _parameters = value; NewParameters(); }
			// RecomputeParameters runs first, so the returned string may differ from the one last
			// set.
			get { RecomputeParameters(); return _parameters; }
		}
		
		public string ParametersForPlayer
		{
			get { return DumpPlayerParameters(); }
		}
		
		protected virtual string DumpPlayerParameters()
		{
			RecomputeParameters();
			return _parameters;
		}
		
		protected virtual void RecomputeParameters()
		{
			
		}
		
		protected virtual void NewParameters()
		{
			
		}
		
		public virtual List<string> GetMediaList()
		{
			List<string> l = new List<string>();
			return l;
		}
		/// <summary>
		/// Both player lists fall back to GetMediaList unless a subclass overrides them.
		/// </summary>
		public virtual List<string> GetPlayerMediaList()
		{
			return GetMediaList();
		}
		
		public virtual  List<string> GetPlayerOptimizedMediaList()
		{
			return GetMediaList();
		}
		
		public List<string> GetMediaPathList()
		{
			List<string> media	= GetMediaList();
			List<string> res	= new List<string>();
			foreach (string s in media)
			{
				// The prefix test ignores case, so \DATA\x.png also resolves against the app path.
				// A ':' as second character marks a drive path such as C:\x.png. Anything else,
				// such as pic.png, gets the tmp path prepended.
				if (s.StartsWith("/data/", true, null) ||
				    s.StartsWith("\\data\\", true, null))
				{
					res.Add(MainForm.AppPath+s);	 // load data media from app directory			
				}
				else if ((s.Length>1) && (s[1]==':'))
				{
					res.Add(s);						 // load from a full path
				}
				else
				{
					res.Add(GeneralTool.GetTmpPath()+s);						 // load from a filename on the tmp directory
				}
			}
			return res;
		}
		
		public List<string> GetPlayerMediaPathList()
		{
			List<string> media	= GetPlayerMediaList();
			List<string> res	= new List<string>();
			foreach (string s in media)
			{
				// Null entries are skipped rather than resolved.
				if (s!=null)
				{
					if (s.StartsWith("/data/", true, null) ||
					    s.StartsWith("\\data\\", true, null))
					{
						res.Add(MainForm.AppPath+s);	 // load data media from app directory			
					}
					else if ((s.Length>1) && (s[1]==':'))
					{
						res.Add(s);						 // load from a full path
					}
					else
					{
						res.Add(GeneralTool.GetTmpPath()+s);						 // load from a filename on the tmp directory
					}					
				}
			}
			return res;
		}
		
		public List<string> GetPlayerOptimizedMediaPathList()
		{
			List<string> media	= GetPlayerOptimizedMediaList();
			List<string> res	= new List<string>();
			foreach (string s in media)
			{
				// No location test here: every name gets the tmp path prepended.
				res.Add(GeneralTool.GetTmpPath()+s);
			}
			return res;
		}
		
		protected string addPath(string name)
		{
			string result;
			// An empty name stays empty instead of turning into the bare tmp path.
			if (name != string.Empty){
			result =GeneralTool.GetTmpPath()+name;}
			else{
				result=name;
			}
				return result;
		}
		
		protected string removePath(string value)
		{
			string s=value;
			int i   =s.LastIndexOf('/');
			int j   =s.LastIndexOf('\\');
			// The last '/' wins, and the backslash position is used only when there is no '/'. For
			// example, C:\pics\x.png gives x.png, which is returned as Slash tmp Slash x.png. A
			// name with neither separator comes back unchanged.
			if (i==-1)
			{
				i=j;
			}
			if (i!=-1)
			{
				s=s.Substring(i+1);
				s=GeneralTool.Slash+"tmp"+GeneralTool.Slash+s;
			}
			return s;
		}
	}
}
