// Stand-in for the native command-file side of CContactsHandler (writing a CCommand to the
// command file for the PELRINOR client and reading its answer file), with the commands the
// PELRINOR core sends: list, load, save, cleanup. File format: the command id on the first
// line, then one line per parameter: field id, tab, value.
using System;
using System.Collections;
using System.IO;
using System.Text;
using TalleMex.Devices;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	internal unsafe partial class CContactsHandler
	{
		public const int CMD_LIST = 1;
		public const int CMD_LOAD = 2;
		public const int CMD_SAVE = 3;
		public const int CMD_CLEANUP = 4;

		public static bool PrepareCleanupCommand()
		{
			return WriteAndDelete(CCommand.newCommand(CMD_CLEANUP));
		}

		public static bool PrepareListCommand()
		{
			return WriteAndDelete(CCommand.newCommand(CMD_LIST));
		}

		public static bool PrepareLoadCommand(string id)
		{
			CCommand* cmd = CCommand.newCommand(CMD_LOAD);
			UnmanagedFunction.AddStringParameter(cmd, (int)ContactItemPELRINOR.FieldTypes.FieldId, id);
			return WriteAndDelete(cmd);
		}

		/// <summary>The id first (none for a new contact), then the text fields, e-mails and addresses.</summary>
		public static bool PrepareSaveCommand(string id, ContactItemPELRINOR aContact)
		{
			CCommand* cmd = CCommand.newCommand(CMD_SAVE);
			UnmanagedFunction.AddStringParameter(cmd, (int)ContactItemPELRINOR.FieldTypes.FieldId, id);
			if (aContact != null)
			{
				for (int field = (int)ContactItemPELRINOR.FieldTypes.GivenName; field < (int)ContactItemPELRINOR.FieldTypes.PostalAddress; field++)
					if (field != (int)ContactItemPELRINOR.FieldTypes.Email)
						AddTextField(aContact, field, cmd);
				AddEmailField(aContact, cmd);
				AddAddressField(aContact, cmd);
			}
			return WriteAndDelete(cmd);
		}

		/// <summary>The ids of an answer (contact list, or the id a save gave).</summary>
		public static bool ReadIds(ArrayList ids)
		{
			CCommand* ans = ReadCommandFile(m_AnsFileName);
			if (ans == null)
				return false;
			for (int i = 0; i < ans->i_parameterCount; i++)
				ids.Add(ans->p_parameters[i]->getValue());
			CCommand.deleteCommand(ans);
			return true;
		}

		public static bool ReadContact(ContactItemPELRINOR aContact)
		{
			CCommand* ans = ReadCommandFile(m_AnsFileName);
			if (ans == null)
				return false;
			for (int i = 0; i < ans->i_parameterCount; i++)
			{
				int field = ans->p_parameters[i]->i_nameId;
				string value = ans->p_parameters[i]->getValue();
				if (field == (int)ContactItemPELRINOR.FieldTypes.Email)
				{
					EmailAddress email = new EmailAddress();
					email.Address = value;
					ListField(aContact, field).Add(email);
				}
				else if (field >= (int)Tags.KUidContactFieldAdrLocality && field <= (int)Tags.KUidContactFieldAdrRegion)
					SetAddressPart(UnmanagedFunction.GetOrAddPostalAddress(aContact, PostalAddress.PostalAddressType.HomeAddress), field - (int)Tags.KUidContactFieldAdrLocality, value);
				else if (field >= (int)Tags.KUidContactFieldWorkAdrLocality && field <= (int)Tags.KUidContactFieldWorkAdrRegion)
					SetAddressPart(UnmanagedFunction.GetOrAddPostalAddress(aContact, PostalAddress.PostalAddressType.BusinessAddress), field - (int)Tags.KUidContactFieldWorkAdrLocality, value);
				else
					ListField(aContact, field).Add(value);
			}
			CCommand.deleteCommand(ans);
			return true;
		}

		private static ArrayList ListField(ContactItemPELRINOR aContact, int field)
		{
			ArrayList values = aContact.getField(field) as ArrayList;
			if (values == null)
			{
				values = new ArrayList();
				aContact.setField(field, values);
			}
			return values;
		}

		/// <summary>Parts in the order of the Tags address ids: locality, country, street, PO box, zip code, region.</summary>
		private static void SetAddressPart(PostalAddress address, int part, string value)
		{
			switch (part)
			{
				case 0: address.City = value; break;
				case 1: address.Country = value; break;
				case 2: address.StreetAddress = value; break;
				case 3: address.PostOfficeBox = value; break;
				case 4: address.PostalCode = value; break;
				case 5: address.State = value; break;
			}
		}

		private static bool WriteAndDelete(CCommand* cmd)
		{
			bool result = WriteCommandFile(cmd, m_CmdFileName);
			CCommand.deleteCommand(cmd);
			return result;
		}

		internal static bool WriteCommandFile(CCommand* cmd, string file)
		{
			StringBuilder text = new StringBuilder();
			text.Append(cmd->i_commandId).Append('\n');
			for (int i = 0; i < cmd->i_parameterCount; i++)
				text.Append(cmd->p_parameters[i]->i_nameId).Append('\t').Append(ContactFiles.Escape(cmd->p_parameters[i]->getValue())).Append('\n');
			File.WriteAllText(file, text.ToString());
			return true;
		}

		/// <summary>Null when the file is not there.</summary>
		internal static CCommand* ReadCommandFile(string file)
		{
			if (!File.Exists(file))
				return null;
			string[] lines = File.ReadAllLines(file);
			CCommand* cmd = CCommand.newCommand(int.Parse(lines[0]));
			for (int i = 1; i < lines.Length; i++)
			{
				int tab = lines[i].IndexOf('\t');
				UnmanagedFunction.AddStringParameter(cmd, int.Parse(lines[i].Substring(0, tab)), ContactFiles.Unescape(lines[i].Substring(tab + 1)));
			}
			return cmd;
		}
	}
}
