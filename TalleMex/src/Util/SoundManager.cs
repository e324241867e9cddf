using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using TalleMex.Util;

namespace TalleMex.Util
{
	/// <summary>
	/// Summary description for SoundManager.
	/// </summary>
	public class SoundManager
	{
		/// <summary>
		/// Flags to control actions of playing sound
		/// </summary>
		public enum SoundFlags
		{
			SND_SYNC           = 0x0000,   // play synchronously (default) 
			SND_ASYNC          = 0x0001,   // play asynchronously 
			SND_NODEFAULT      = 0x0002,   // silence (!default) if sound not found 
			SND_MEMORY         = 0x0004,   // pszSound points to a memory file 
			SND_LOOP           = 0x0008,   // loop the sound until next sndPlaySound 
			SND_NOSTOP         = 0x0010,   // don't stop any currently playing sound 
		
			SND_NOWAIT     = 0x00002000, // don't wait if the driver is busy 
			SND_ALIAS      = 0x00010000, // name is a registry alias 
			SND_ALIAS_ID   = 0x00110000, // alias is a predefined ID 
			SND_FILENAME   = 0x00020000, // name is file name 
			/// <summary>
			/// Includes the SND_MEMORY bit.
			/// </summary>
			SND_RESOURCE   = 0x00040004, // name is resource name or atom 
			SND_PURGE      = 0x00000040,  // purge non-static events for task 
			SND_APPLICATION= 0x00000080, // look for application specific association 
		}

		/// <summary>
		/// Play sound from memory (byte-array) object
		/// </summary>
		/// <param name="data">array containig RIFF-sound file</param>
		/// <param name="hMod"></param>
		/// <param name="dwFlags"></param>
		/// <returns></returns>
		[DllImport("Winmm.dll")]
		public static extern bool PlaySound(byte[] data, IntPtr hMod, uint dwFlags);

		/// <summary>
		/// Play sound from file located in filesystem
		/// </summary>
		/// <param name="Sound">File path</param>
		/// <param name="hMod"></param>
		/// <param name="dwFlags"></param>
		/// <returns></returns>
		[DllImport("Winmm.dll")]
		public static extern bool PlaySound(string Sound, IntPtr hMod, uint dwFlags);

		public SoundManager()
		{
		}

		// keeps the buffer of the sound being played from memory pinned
		private static GCHandle wavHandle;
		private static readonly object wavLock = new object();

		/// <summary>
		/// wavFileName must match the embedded resource name after the assembly name, e.g.
		/// "Beep.wav" resolves to "AppName.Beep.wav".
		/// </summary>
		public static void PlayWavResource (string wavFileName)
		{
			//получаем текущий assembly, извлекаем имя
			string appName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
            
			//получаем ресурс из Assembly
			//в формате: appName.resourceFileName
			//например: MyApplication.WavFile.wav
			//помните, appName может включать пространства
			//имен, поэтому так форматируем строку:
			//name.space.AppName.ResFile.ext
			Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream(appName + "." + wavFileName);
            
			//проверяем загрузились ли данные
			if ( str == null )
				return;
			//даем буферу размер ресурса
			byte[] wavData= new byte[str.Length];
			//читаем ресурс
			str.Read (wavData, 0, (int)str.Length);

			//вызываем play
			lock (wavLock)
			{
				PlaySound((string)null, IntPtr.Zero, 0);
				if (wavHandle.IsAllocated)
					wavHandle.Free();
				wavHandle = GCHandle.Alloc(wavData, GCHandleType.Pinned);
				PlaySound(wavData, IntPtr.Zero, (uint)(SoundFlags.SND_MEMORY | SoundFlags.SND_ASYNC));
			}
		}

		public static void PlayCriticalStop()
		{
			string wavFileName = string.Format(@"{0}\{1}", PathGenerator.GetExecutableDirectory(), @"CriticalStop.wav");
			PlayWavFile(wavFileName);
		}

		public static void PlayWavFile (string wavFileName)
		{
			//вызываем play
			PlaySound(wavFileName, IntPtr.Zero, (uint)(SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME));
		}

	}
}
