/*
 * Loads a skin packaged as a CAB archive. LoadSkin unpacks it with expand.exe into a folder under
 * the user's temp path, then ParseSkinXML reads the first XML file found there. The file must
 * declare version 1.0, and each Form node goes to LoadForm, which accepts only a form named Main
 * and initializes DesktopWindowSkinned.Instance with it. The temp folder is passed on so image
 * names resolve against it. Failures anywhere on this path are caught in LoadSkin and shown in a
 * message box, and the folder path is kept so the finalizer can delete it.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Design;
using TalleMex;
using TalleMex.Util;

namespace SlingShotGUI.Tools.Scale9
{
	public class Scale9Factory
	{
		private Scale9Form _Main;
		private string _tempPath;

		public Scale9Form MainForm
		{
			get 
			{
				return _Main;
			}
			set
			{
				_Main = value;
			}
		}

		public Scale9Factory()
		{
		}

		/// <summary>
		/// Runs when the garbage collector finalizes the factory; it deletes the extracted folder
		/// and everything in it, ignoring any failure.
		/// </summary>
		~Scale9Factory()
		{
			if (!string.IsNullOrEmpty (_tempPath))
			{
				try
				{
					DirectoryInfo dir = new DirectoryInfo (_tempPath);
					dir.Delete (true);
				}
				catch (Exception)
				{
				}
			}
		}

		private void ExtractFiles (string src, string destdir)
		{
			ProcessStartInfo psi = new ProcessStartInfo("expand.exe");
			// -F:*.* extracts every file in the archive; both paths are quoted so spaces in them
			// survive.
			psi.Arguments  = "\"" + src + "\" -F:*.* \"" + destdir + "\"";
			psi.WindowStyle = ProcessWindowStyle.Hidden;
			Process p = Process.Start(psi);

			// Waits at most 10,000 ms; on timeout the exception reaches LoadSkin's catch and is
			// shown to the user.
			if (!p.WaitForExit(10000))
			{
				throw new Exception("Timed out waiting for CAB expansion of " + src);
			}
		}

		public bool LoadSkin (string SkinFile)
		{
			string msg = "";
			Logger.Write ("Loading skin" + SkinFile);
			try
			{
				// First, extract the Cab into Temp folder

				string tempRoot = Path.GetTempPath ();
				DirectoryInfo dir = new DirectoryInfo (tempRoot);
				
				string filename = Path.GetFileNameWithoutExtension (SkinFile);
				// Example: Blue.cab becomes a folder named Blue directly under the temp path.
				dir.CreateSubdirectory(Path.GetFileNameWithoutExtension (SkinFile));
				
				_tempPath = Path.Combine (tempRoot, Path.GetFileNameWithoutExtension (SkinFile));
				ExtractFiles (SkinFile, _tempPath);

				dir = new DirectoryInfo (_tempPath);
				// If the archive holds no XML file, files[0] throws and the message box shows that
				// error.
				FileInfo[] files = dir.GetFiles ("*.xml");

				ParseSkinXML (files [0].FullName);
				
			}catch (XmlException xe)
			{
				msg = xe.Message;
			}
			catch (Exception e)
			{
				msg = e.Message;
			}
			if (!msg.Equals(""))
			{
				MessageBox.Show (msg);
			}
			// Returns true even when loading failed; the message box is the only sign of an error.
			return true;
		}

		private void LoadForm (XmlNode nform)
		{
			// Check form has a proper name
			string formname = nform.Attributes.GetNamedItem("name").InnerText;
			if (formname=="Main")
			{
				MainForm = DesktopWindowSkinned.Instance;
				MainForm.InitializeFromXmlNode (nform, this._tempPath);
			} 
			else
			{
				throw new XmlException ("Invalid form name " + formname + " - aborting");
			}
		}

		private bool ParseSkinXML(string XMLFile)
		{
			XmlNode nFile;
			Logger.Write ("Using XML file " + XMLFile);

			XmlDocument xDoc = new XmlDocument();
			// With no resolver set, external DTDs or entities referenced by the skin file are not
			// fetched.
			xDoc.XmlResolver = null;
			// Load the skin file
			xDoc.Load(XMLFile);
			
			// This parser checks only for version 1.0
			
			nFile = xDoc.SelectSingleNode("Skin/SkinInfo/version");
			// A missing version node leaves nFile null, and the resulting NullReferenceException
			// is reported by LoadSkin like any other error.
			if (nFile.InnerText != "1.0")
			{
				throw new XmlException ("Invalid skin file version - " + nFile.InnerText);
			}
			
			nFile = xDoc.SelectSingleNode("Skin/SkinInfo/name");
			string skinname = nFile.InnerText;
			
			nFile = xDoc.SelectSingleNode("Skin/SkinInfo/author");
			string authorname = nFile.InnerText;

			// Load every form; currently only the one called "Main" is supported

			XmlNodeList flist; 

			flist = xDoc.SelectNodes ("Skin/Form");

			foreach (XmlNode nform in flist)
			{
				LoadForm (nform);
			}			
			
			return true;
		}
	}
}
