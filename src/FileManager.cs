/*
 * Saves one serializable object per file with BinaryFormatter. SaveFile holds only a file name and
 * builds the full path on each access, so every read and write follows the current
 * Application.persistentDataPath. FileManager, FileManagerPartII and FileManagerPartIII each bind
 * one save type to one file, and each is reachable only through its static instance.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace Assets.ThunderRider.Scripts
{
	/// <summary>
	/// One save object in one BinaryFormatter file under Application.persistentDataPath, read anew
	/// at each call.
	/// </summary>
	public class SaveFile<T> where T : class
	{
		private readonly string fileName;

		protected SaveFile ( string fileName )
		{
			this.fileName = fileName;
		}

		private string FilePath
		{
			// The path is built on every access, so a persistentDataPath set after these static
			// instances exist still applies.
			get { return Path.Combine ( Application.persistentDataPath, fileName ); }
		}

		/// <summary>
		/// The saved object, or null when none is saved.
		/// </summary>
		public T fetchStats ()
		{
			if (!File.Exists ( FilePath )) {
				return null;
			}
			using (FileStream stream = File.OpenRead ( FilePath )) {
				// A file that holds some other type fails this cast with InvalidCastException.
				return (T)new BinaryFormatter ().Deserialize ( stream );
			}
		}

		public void InserToFile ( T stats )
		{
			// Creates the folder when it is missing; an existing folder is left as it is.
			Directory.CreateDirectory ( Application.persistentDataPath );
			// File.Create truncates an existing file, so each save replaces the previous one.
			using (FileStream stream = File.Create ( FilePath )) {
				new BinaryFormatter ().Serialize ( stream, stats );
			}
		}
	}

	public class FileManager : SaveFile<GameStats>
	{
		private static FileManager instance = new FileManager ();

		private FileManager () : base ( "GameStats.dat" )
		{
		}

		public static FileManager getInstance ()
		{
			return instance;
		}
	}

	public class FileManagerPartII : SaveFile<GameStatsPartII>
	{
		private static FileManagerPartII instance = new FileManagerPartII ();

		private FileManagerPartII () : base ( "GameStatsPartII.dat" )
		{
		}

		public static FileManagerPartII getInstance ()
		{
			return instance;
		}
	}

	public class FileManagerPartIII : SaveFile<GameStatsPartIII>
	{
		private static FileManagerPartIII instance = new FileManagerPartIII ();

		private FileManagerPartIII () : base ( "GameStatsPartIII.dat" )
		{
		}

		public static FileManagerPartIII getInstance ()
		{
			return instance;
		}
	}
}
