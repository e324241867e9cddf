// Stand-in for the PELRINOR phone side of CDeviceCorePELRINOR: the phone is the folder
// pelrinor/<id>/ (see PhoneFolders.cs) with drives files/C, files/E ...; the on-phone client
// that answers command files is PELRINORClient below.
using System;
using System.Collections;
using System.IO;
using System.Threading;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	public partial class CDeviceCorePELRINOR
	{
		private static object m_tmpFilesLock = new object();

		public CDeviceCorePELRINOR()
		{
			m_DeviceCmdFile = @"C:\LorreRen\cmd.dat";
			m_DeviceAnsFile = @"C:\LorreRen\ans.dat";
			m_DeviceInstalledClientFlagFile = @"C:\LorreRen\installed.flg";
		}

		/// <summary>Drive letters, as chars: the one-letter folders under files/ (C when there is none).</summary>
		public override bool enumStorages(ArrayList storages)
		{
			if (!MakeFolder(ToFolderPath("C:")))
				return false;
			foreach (string drive in Directory.GetDirectories(PhonePath("files")))
				if (Path.GetFileName(drive).Length == 1)
					storages.Add(Path.GetFileName(drive)[0]);
			return true;
		}

		public bool installApplication(string jarPath)
		{
			if (!InstallApp(jarPath) || !MakeFolder(Path.GetDirectoryName(ToFolderPath(m_DeviceInstalledClientFlagFile))))
				return false;
			File.WriteAllText(ToFolderPath(m_DeviceInstalledClientFlagFile), Path.GetFileName(jarPath));
			return true;
		}

		/// <summary>Whether the phone's contacts manager is running (device.ini cmRuns=true).</summary>
		public bool isCMRuns()
		{
			return IniValue("cmRuns") == "true";
		}

		public bool moveDeviceFileToDevice(string srcPath, string destPath)
		{
			try
			{
				File.Move(ToFolderPath(srcPath), ToFolderPath(destPath));
				return true;
			}
			catch (Exception e)
			{
				TalleMex.Util.Logger.Write(e);
				return false;
			}
		}

		public bool getContacts(ArrayList list)
		{
			LockFile();
			bool result = CContactsHandler.PrepareListCommand() && ExchangeFiles() && CContactsHandler.ReadIds(list);
			File.Delete(m_tmpAnsFile);
			ReleaseFile();
			return result;
		}

		public bool loadContact(string id, ContactItemPELRINOR contact)
		{
			LockFile();
			bool result = CContactsHandler.PrepareLoadCommand(id) && ExchangeFiles() && CContactsHandler.ReadContact(contact);
			File.Delete(m_tmpAnsFile);
			ReleaseFile();
			return result;
		}

		/// <summary>An empty id creates the contact; the id the phone gave it is returned in id.</summary>
		public bool saveContact(ref string id, ContactItemPELRINOR contact)
		{
			LockFile();
			bool result = CContactsHandler.PrepareSaveCommand(id, contact) && ExchangeFiles();
			if (result)
			{
				ArrayList ids = new ArrayList();
				result = CContactsHandler.ReadIds(ids) && ids.Count == 1;
				if (result)
				{
					id = (string)ids[0];
					m_SavedContactsCount++;
				}
			}
			File.Delete(m_tmpAnsFile);
			ReleaseFile();
			return result;
		}

		private static void PrepareTmpPaths()
		{
			m_tmpCmdFile = Path.Combine(m_tmpPath, "pelrinor.cmd");
			m_tmpAnsFile = Path.Combine(m_tmpPath, "pelrinor.ans");
			CContactsHandler.PrepareNames(m_tmpCmdFile, m_tmpAnsFile);
		}

		private void LockFile()
		{
			Monitor.Enter(m_tmpFilesLock);
		}

		private void ReleaseFile()
		{
			Monitor.Exit(m_tmpFilesLock);
		}

		/// <summary>Puts the command file on the phone, lets the client answer, fetches the answer.</summary>
		private bool ExchangeFiles()
		{
			bool result = copyPCFileToDevice(m_tmpCmdFile, m_DeviceCmdFile);
			File.Delete(m_tmpCmdFile);
			if (result)
			{
				result = PELRINORClient.Answer(ToFolderPath(m_DeviceCmdFile), ToFolderPath(m_DeviceAnsFile), PhonePath("contacts"));
				deleteFileOnDevice(m_DeviceCmdFile);
				result = result && copyDeviceFileToPC(m_DeviceAnsFile, m_tmpAnsFile);
			}
			return result;
		}
	}

	/// <summary>
	/// Stand-in for the client program on the PELRINOR phone: reads a command file, does the
	/// command on the phone's contacts (one command-format file per contact in contacts/) and
	/// writes the answer file.
	/// </summary>
	internal static unsafe class PELRINORClient
	{
		public static bool Answer(string cmdFile, string ansFile, string contactsFolder)
		{
			CCommand* cmd = CContactsHandler.ReadCommandFile(cmdFile);
			if (cmd == null)
				return false;
			Directory.CreateDirectory(contactsFolder);
			string id = cmd->i_parameterCount > 0 && cmd->p_parameters[0]->i_nameId == (int)ContactItemPELRINOR.FieldTypes.FieldId ? cmd->p_parameters[0]->getValue() : "";
			bool result = true;
			switch (cmd->i_commandId)
			{
				case CContactsHandler.CMD_LIST:
					CCommand* list = CCommand.newCommand(CContactsHandler.CMD_LIST);
					string[] files = Directory.GetFiles(contactsFolder);
					Array.Sort(files);
					foreach (string file in files)
						UnmanagedFunction.AddStringParameter(list, (int)ContactItemPELRINOR.FieldTypes.FieldId, Path.GetFileName(file));
					result = CContactsHandler.WriteCommandFile(list, ansFile);
					CCommand.deleteCommand(list);
					break;
				case CContactsHandler.CMD_LOAD:
					result = File.Exists(Path.Combine(contactsFolder, id));
					if (result)
						File.Copy(Path.Combine(contactsFolder, id), ansFile, true);
					break;
				case CContactsHandler.CMD_SAVE:
					if (id.Length == 0)
					{
						int number = 1;
						while (File.Exists(Path.Combine(contactsFolder, number.ToString())))
							number++;
						id = number.ToString();
					}
					result = CContactsHandler.WriteCommandFile(cmd, Path.Combine(contactsFolder, id));
					CCommand* saved = CCommand.newCommand(CContactsHandler.CMD_SAVE);
					UnmanagedFunction.AddStringParameter(saved, (int)ContactItemPELRINOR.FieldTypes.FieldId, id);
					result = result && CContactsHandler.WriteCommandFile(saved, ansFile);
					CCommand.deleteCommand(saved);
					break;
				default:
					CCommand* done = CCommand.newCommand(cmd->i_commandId);
					result = CContactsHandler.WriteCommandFile(done, ansFile);
					CCommand.deleteCommand(done);
					break;
			}
			CCommand.deleteCommand(cmd);
			return result;
		}
	}
}
