// Stand-in for the address books of the phones (Pocket Outlook on Windows Mobile, the BREW
// address book, the BlackBerry address book): each contact is a file contacts/<id>.txt in the
// phone folder, one line per field value: field id, type letter, value(s), tab-separated.
using System;
using System.Collections;
using System.IO;
using System.Text;
using TalleMex.Media.ContactItems;

namespace IxvaRex
{
	internal static class ContactFiles
	{
		public static bool ListIds(string contactsFolder, ArrayList ids)
		{
			if (!Directory.Exists(contactsFolder))
				return false;
			ArrayList found = new ArrayList();
			foreach (string file in Directory.GetFiles(contactsFolder, "*.txt"))
			{
				int id;
				if (int.TryParse(Path.GetFileNameWithoutExtension(file), out id))
					found.Add(id);
			}
			found.Sort();
			ids.AddRange(found);
			return true;
		}

		/// <summary>Creates an empty contact and returns its new id; -1 once the phone (the folder above) is gone.</summary>
		public static int Create(string contactsFolder)
		{
			ArrayList ids = new ArrayList();
			if (!Directory.Exists(Path.GetDirectoryName(contactsFolder)))
				return -1;
			Directory.CreateDirectory(contactsFolder);
			ListIds(contactsFolder, ids);
			int id = ids.Count == 0 ? 1 : (int)ids[ids.Count - 1] + 1;
			File.WriteAllText(FileOf(contactsFolder, id), "");
			return id;
		}

		public static bool Exists(string contactsFolder, int id)
		{
			return File.Exists(FileOf(contactsFolder, id));
		}

		public static bool Save(string contactsFolder, int id, UniversalContactItem contact)
		{
			if (contact == null || !Directory.Exists(contactsFolder))
				return false;
			StringBuilder text = new StringBuilder();
			foreach (DictionaryEntry field in contact)
			{
				ArrayList values = field.Value as ArrayList;
				if (values == null)
					text.Append(field.Key).Append('\t').Append(Encode(field.Value)).Append('\n');
				else
				{
					text.Append(field.Key).Append("\tL\n");
					foreach (object value in values)
						text.Append(field.Key).Append("\t+").Append(Encode(value)).Append('\n');
				}
			}
			File.WriteAllText(FileOf(contactsFolder, id), text.ToString());
			return true;
		}

		public static bool Load(string contactsFolder, int id, UniversalContactItem contact)
		{
			if (!Exists(contactsFolder, id))
				return false;
			foreach (string line in File.ReadAllLines(FileOf(contactsFolder, id)))
			{
				string[] parts = line.Split('\t');
				int fieldId = int.Parse(parts[0]);
				if (parts[1] == "L")
					contact.setField(fieldId, new ArrayList());
				else if (parts[1] == "+")
					((ArrayList)contact.getField(fieldId)).Add(Decode(parts, 2));
				else
					contact.setField(fieldId, Decode(parts, 1));
			}
			return true;
		}

		private static string FileOf(string contactsFolder, int id)
		{
			return Path.Combine(contactsFolder, id + ".txt");
		}

		private static string Encode(object value)
		{
			EmailAddress email = value as EmailAddress;
			PostalAddress postal = value as PostalAddress;
			if (email != null)
				return "E\t" + Join(email.Address, email.AddressType, email.EmailDisplayName, email.EMailDisplayName, ((int)email.CurrentType).ToString(), email.Number.ToString());
			if (postal != null)
				return "P\t" + Join(postal.City, postal.Country, postal.StreetAddress, postal.PostOfficeBox, postal.PostalCode, postal.State, postal.ExtendedData, ((int)postal.AddressType).ToString());
			if (value is DateTime)
				return "D\t" + ((DateTime)value).Ticks;
			if (value is int)
				return "I\t" + value;
			if (value is byte[])
				return "B\t" + Convert.ToBase64String((byte[])value);
			return "S\t" + Escape(value == null ? null : value.ToString());
		}

		private static object Decode(string[] parts, int at)
		{
			switch (parts[at])
			{
				case "E":
					EmailAddress email = new EmailAddress();
					email.Address = Unescape(parts[at + 1]);
					email.AddressType = Unescape(parts[at + 2]);
					email.EmailDisplayName = Unescape(parts[at + 3]);
					email.EMailDisplayName = Unescape(parts[at + 4]);
					email.CurrentType = (EmailAddress.EmailAddressType)int.Parse(parts[at + 5]);
					email.Number = int.Parse(parts[at + 6]);
					return email;
				case "P":
					PostalAddress postal = new PostalAddress();
					postal.City = Unescape(parts[at + 1]);
					postal.Country = Unescape(parts[at + 2]);
					postal.StreetAddress = Unescape(parts[at + 3]);
					postal.PostOfficeBox = Unescape(parts[at + 4]);
					postal.PostalCode = Unescape(parts[at + 5]);
					postal.State = Unescape(parts[at + 6]);
					postal.ExtendedData = Unescape(parts[at + 7]);
					postal.AddressType = (PostalAddress.PostalAddressType)int.Parse(parts[at + 8]);
					return postal;
				case "D":
					return new DateTime(long.Parse(parts[at + 1]));
				case "I":
					return int.Parse(parts[at + 1]);
				case "B":
					return Convert.FromBase64String(parts[at + 1]);
			}
			return Unescape(parts[at + 1]);
		}

		private static string Join(params string[] values)
		{
			for (int i = 0; i < values.Length; i++)
				values[i] = Escape(values[i]);
			return string.Join("\t", values);
		}

		/// <summary>Tabs, line breaks and backslashes are escaped; null is written as \0.</summary>
		internal static string Escape(string value)
		{
			if (value == null)
				return "\\0";
			return value.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		internal static string Unescape(string value)
		{
			if (value == "\\0")
				return null;
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == '\\' && i + 1 < value.Length)
				{
					char c = value[++i];
					text.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					text.Append(value[i]);
			}
			return text.ToString();
		}
	}
}
