/*
 * Uploads one local file to an FTP server on a background thread, with a separate FtpWebRequest
 * for each operation. Callers set host, directories and credentials through write-only properties,
 * may call Test, then call StartUpload and poll IsUploadFinished and GetUploadProgress. LastError
 * then holds any failure message. The remote path is the base FTP directory, then Directory, then
 * the destination name, and missing directories can be created one level at a time first.
 */
using System;
using System.IO;
using GalleNia.Properties;
using System.Net;
using System.Threading;

namespace GalleNia.Tools
{
	internal class FTPHelper
	{
		string	_hostname;
		string	_dir;
		string	_user;
		string	_pass;
		/// <summary>
		/// When true, every request logs in as anonymous instead of using _user and _pass.
		/// </summary>
		bool	_anon;
        string _defaultFTPDir;

		string	_filename;
		string	_destname;

		/// <summary>
		/// _finished and _progress are written by the upload thread and read by the polling getters
		/// on the caller's thread.
		/// </summary>
		bool	_finished;
		int		_progress;
		bool	_createDir;
		Thread	_thread;

		/// <summary>
		/// Holds the message of the most recent failure from any operation. Only a completed upload
		/// resets it to empty.
		/// </summary>
		string	_lastError = string.Empty;

		public FTPHelper()
		{
		}

		public string Hostname
		{
			set 
			{ 
				if (value.StartsWith("ftp://"))
					_hostname	= value; 
				else
					_hostname	= "ftp://" + value;
			}
		}

		public string LastError
		{
			get { return _lastError;}
		}

		public string Directory
		{
			set 
			{ 
				// Normalizes to a leading slash and no trailing slash, so "site/banners/" becomes
				// "/site/banners" and can sit between the base directory and the destination name.
				if (value.StartsWith("/"))
					_dir = value; 
				else
					_dir = "/" + value; 

				if (_dir.EndsWith("/"))
					_dir =_dir.Substring(0, _dir.Length-1);
			}
		}

        public string DirectoryFTP
        {
            set
            {
                // An empty value or "/" means the server root and yields an empty prefix.
                // Otherwise the value is normalized like Directory.
                if (value == string.Empty || value == "/")
                    _defaultFTPDir = string.Empty;
                else
                {
                    if (value.StartsWith("/"))
                        _defaultFTPDir = value;
                    else
                        _defaultFTPDir = "/" + value;

                    if (_defaultFTPDir.EndsWith("/"))
                        _defaultFTPDir = _defaultFTPDir.Substring(0, _defaultFTPDir.Length - 1);
                }
            }
        }

		public string Username
		{
			set { _user = value; }
		}

		public string Password
		{
			set { _pass = value; }
		}
		
		public bool Anonymous
		{
			set { _anon = value; }
		}

		/// <summary>
		/// Lists the host root to show the server answers and the login works, then checks that the
		/// base directory exists if one is set. Failures set _lastError and return false instead of
		/// throwing.
		/// </summary>
		public bool Test()
		{
			try 
			{
				//Create a FTP request to a file on the FTP server
				FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(_hostname);
				//Specify the host operation that you would like to perform
				reqFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
				//If you want to close the FTP connection after an operation completes, specify false for KeepAlive
				reqFTP.KeepAlive = false;

				if (_anon)
					reqFTP.Credentials = new NetworkCredential("anonymous", "ftp@vendor.example");
				else
					reqFTP.Credentials = new NetworkCredential(_user, _pass);


				FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();

				Stream responseStream = response.GetResponseStream();
				StreamReader reader = new StreamReader(responseStream);
				Console.WriteLine(reader.ReadToEnd());
				Console.WriteLine("Directory List Complete, status {0}", response.StatusDescription);
				reader.Close();
				response.Close();
				
				//we check for existing dir
                if (_defaultFTPDir != string.Empty && !DirExists(_defaultFTPDir))
				{
                    _lastError = "\"" + Properties.Resources.BannerWizardFTP_defaultHostLabel.Replace(':', ' ')+ "\" " + Properties.Resources.BannerWizardFTP_defaultHostError;
					return false;
				}

				return true;
			}
			catch (WebException ex)
			{
				// When the server replied, its FTP status text is appended. Failures with no reply
				// keep only the exception message.
				FtpWebResponse errorResponse = ex.Response as FtpWebResponse;
				_lastError = ex.Message + "\n" + (errorResponse != null ? errorResponse.StatusDescription : string.Empty);
				return false;
			}
			catch (Exception ex)
			{
				_lastError = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Resets the finished flag and progress before starting the worker, so a poll right after
		/// this call sees an unfinished upload at 0 percent.
		/// </summary>
		public void StartUpload(string filename, string destname, bool createDir)
		{
			_filename	= filename;
			if (destname.StartsWith("/"))
				_destname	= destname;
			else
				_destname	= "/" + destname;

			_finished	= false;
			_progress	= 0;
			_createDir  = createDir;

			_thread		= new Thread(new ThreadStart(UploadThread));
			_thread.Start();
		}

        private string RemoveDoubleSlash(string f)
        {
            f = f.Replace("//", "/");
            f = f.Replace("///", "/");
            return f;
        }

		/// <summary>
		/// Runs on the worker thread. Every way out of it sets _finished, so a poller can stop.
		/// </summary>
		public void UploadThread()
		{
			try 
			{
				// create the target directories
                if (_createDir && !CreateDirs(RemoveDoubleSlash(_defaultFTPDir + _dir + _destname)))
				{
					_finished = true;
					return;
				}

                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(_hostname + RemoveDoubleSlash(_defaultFTPDir + _dir + _destname));
				//Specify the host operation that you would like to perform
				reqFTP.Method			= WebRequestMethods.Ftp.UploadFile;
				//If you want to close the FTP connection after an operation completes, specify false for KeepAlive
				reqFTP.KeepAlive		= false;

				if (_anon)
					reqFTP.Credentials = new NetworkCredential("anonymous", "ftp@vendor.example");
				else
					reqFTP.Credentials = new NetworkCredential(_user, _pass);

				// Open source file
				using(FileStream srcFileStream = File.OpenRead(_filename))
				{
					using(Stream reqStream = reqFTP.GetRequestStream())
					{
						// Copies in 100 KB chunks and recomputes progress after each one: a
						// 256000-byte file reports 40 after the first 102400 bytes. An empty file
						// skips the loop, so there is no division by a zero length.
						int length = 1024*100;
						byte[] buffer = new Byte[length];
						int numBytesRead = 0;
						int readBytes = 0;

						while((readBytes=srcFileStream.Read(buffer, 0, length))>0)
						{
							reqStream.Write(buffer, 0, readBytes);
							numBytesRead += readBytes;
							_progress = (int)(numBytesRead*100.0/srcFileStream.Length);
						}
                        reqStream.Close();
					}
				}
				
				// Getting the response after the request stream is closed completes the transfer,
				// and any server rejection arrives as a WebException.
				FtpWebResponse response	= (FtpWebResponse)reqFTP.GetResponse();
				Console.WriteLine("Upload File Complete, status {0}", response.StatusDescription);
				response.Close();

				_lastError = string.Empty;
				_finished = true;


			}
			catch (WebException ex)
			{
				_lastError = ex.Message;
				_finished = true;
			}
			catch (Exception ex)
			{
				_lastError = ex.Message;
				_finished = true;
			}
		}

        /// <summary>
        /// Splits on '/' and creates each prefix in turn, skipping empty segments and the last
        /// segment, which is the file name. For example, "/pub/site/a.html" creates "/pub" and then
        /// "/pub/site". It stops at the first directory that cannot be created.
        /// </summary>
        private bool CreateDirs(string destFilename)
        {
            // split and make dirs
            string file = destFilename;
            string[] splits = file.Split(new char[] { '/' });
            int pos = 0;

            string dir = string.Empty;

            foreach (string split in splits)
            {
                if (split != string.Empty && pos < splits.Length - 1)
                {
                    dir += "/" + split;

                    if (!CreateDir(dir))
                    {
                        return false;
                    }
                }
                pos++;
            }
            return true;
				
        }

		/// <summary>
		/// An existing directory counts as success, so repeated uploads into the same tree do not
		/// fail on MakeDirectory.
		/// </summary>
		private bool CreateDir(string dir)
		{
			try
			{
				if (DirExists(dir))
					return true;
				
				FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(_hostname + dir);
				reqFTP.Method			= WebRequestMethods.Ftp.MakeDirectory;
				reqFTP.KeepAlive		= false;

				if (_anon)
					reqFTP.Credentials = new NetworkCredential("anonymous", "ftp@vendor.example");
				else
					reqFTP.Credentials = new NetworkCredential(_user, _pass);


				FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();

				Stream responseStream	= response.GetResponseStream();
				StreamReader reader		= new StreamReader(responseStream);
				Console.WriteLine(reader.ReadToEnd());
				reader.Close();
				response.Close();

				return true;
			}
			catch (WebException ex)
			{
				_lastError=ex.Message;
				return false;
			}
			catch (Exception ex)
			{
				_lastError=ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Lists the directory that GeneralTool.GetPath returns for dir and reports whether an
		/// entry there, appended to that path, equals dir. Any request failure counts as not
		/// existing and sets _lastError.
		/// </summary>
		public bool DirExists(string dir)
		{
			try 
			{
				string path = GeneralTool.GetPath(dir);
				string listPath = path;

				if (!listPath.EndsWith("/"))
					listPath += "/";

				//Create a FTP request to a file on the FTP server
				FtpWebRequest reqFTP	= (FtpWebRequest)WebRequest.Create(_hostname + listPath);
				//Specify the host operation that you would like to perform

				reqFTP.Method			= WebRequestMethods.Ftp.ListDirectory;
				//If you want to close the FTP connection after an operation completes, specify false for KeepAlive
				reqFTP.KeepAlive		= false;

				if (_anon)
					reqFTP.Credentials = new NetworkCredential("anonymous", "ftp@vendor.example");
				else
					reqFTP.Credentials = new NetworkCredential(_user, _pass);


				FtpWebResponse response	= (FtpWebResponse)reqFTP.GetResponse();

				Stream responseStream	= response.GetResponseStream();
				StreamReader reader		= new StreamReader(responseStream);
				
				string s				= reader.ReadToEnd();
				string[] splits = s.Split('\n');
				bool dirExists			= false;
				foreach (string split in splits)
				{
					// remove \r
					string line			= split.Replace("\r", string.Empty);

					// Entries that carry a path prefix are cut after the first '/'. Both
					// "pub/site" and "site" become "site", which under path "/pub" matches dir
					// "/pub/site".
					int pos=line.IndexOf("/");
					if (pos!=-1)
						line=line.Substring(pos+1);
					
					if (dir == path + "/" + line)
						dirExists=true;
				}

				Console.WriteLine("Directory List Complete, status {0}", response.StatusDescription);
				reader.Close();
				response.Close();

				return dirExists;
			}
			catch (WebException ex)
			{
				_lastError = ex.Message;
				return false;
			}
			catch (Exception ex)
			{
				_lastError = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Becomes true on success and on every failure.
		/// </summary>
		public bool IsUploadFinished()
		{
			return _finished;
		}

		public int GetUploadProgress()
		{
			return _progress;
		}

	}
}
