/*
 * Implements a binary format where each object is written as its type's full name, or "null",
 * followed by whatever its own Serialize writes. Reading takes the name, resolves the type and
 * builds the object through its public constructor that takes a Serializer, which then reads its
 * own data back. Both reader and writer must be assigned before use, and reads must follow the
 * write order exactly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using TalleMex.Util;

namespace TalleMex.Util
{
	/// <summary>
	/// Базовый класс для сохранения/загрузки настроек программ.
	/// </summary>
	
	[Serializable()]
	public class SerializebleSortedList : System.Collections.SortedList, IALTSerializable
	{
		public SerializebleSortedList()
			:base()
		{
		}

		public override void Add(object _key, object _value)
		{
				base.Add(_key, _value);
		}
		/// <summary>
		/// CreateObjectFromStream looks up and invokes this constructor, so it must keep this exact
		/// signature.
		/// </summary>
		public SerializebleSortedList(Serializer serializer)
		{
			Deserialize(serializer);
		}

		public void Deserialize(Serializer serializer)
		{
			// Mirrors Serialize: a count, then a key and a value per entry. A null or duplicate
			// key read from the stream makes base.Add throw.
			int count = serializer.reader.ReadInt32();
			for(int i = 0; i < count; i++)
			{
				object keyObject = serializer.Deserialize();
				object valueObject = serializer.Deserialize();
				base.Add(keyObject, valueObject);
			}
		}

		public void Serialize(Serializer serializer)
		{
			int count = Count;
			serializer.writer.Write(count);
			for(int i = 0; i < count; i++)
			{
				// Entries are written in sorted key order. A key or value that does not implement
				// IALTSerializable throws InvalidCastException here.
				serializer.Serialize((IALTSerializable)GetKey(i));
				serializer.Serialize((IALTSerializable)GetByIndex(i));
			}
		}
	}

	public class Serializer
	{
		#region Serialization/Deserialization

		private const string nullObjectName = "null";

		private BinaryReader m_reader;
		private BinaryWriter m_writer;

		public BinaryReader reader
		{
			get
			{
				return m_reader;
			}
			set
			{
				m_reader = value;
			}
		}

		public BinaryWriter writer
		{
			get
			{
				return m_writer;
			}
			set
			{
				m_writer = value;
			}
		}

		public void Serialize(IALTSerializable sObject)
		{
			WriteObjectType(sObject);
			//serialized object cann't be null!
			if(sObject != null)
			{
				sObject.Serialize(this);
			}
		}

		public object Deserialize()
		{
			try
			{
				return CreateObjectFromStream( );
			}
			catch(Exception e)
			{
				Logger.VerboseWrite(e);
				return null;
			}
		}

		private void WriteObjectType(object sObject)
		{
			string objectName = nullObjectName;
			if(sObject != null)
			{
				objectName = sObject.GetType().FullName;
			}
			m_writer.Write( objectName );
		}

		private object CreateObjectFromStream()
		{
			string className = m_reader.ReadString();
			if(className == nullObjectName)
				return null;
			else
			{
				// A full name without an assembly resolves only in this assembly or mscorlib. Any
				// type that is unresolved, is not IALTSerializable or has no such constructor
				// yields null.
				Type T = Type.GetType(className);
				if (T == null || !typeof(IALTSerializable).IsAssignableFrom(T))
					return null;
				Type[] constructortype = {typeof(Serializer)};
				ConstructorInfo cInfo = T.GetConstructor(constructortype);
				if( cInfo != null )
				{
					object[] arguments = {this};
					return cInfo.Invoke( arguments );				
				}
				else
					return null;	
			}
		}

		#endregion

		public Serializer()
		{
		}		
	}
}
