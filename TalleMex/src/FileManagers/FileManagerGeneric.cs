using System;
using System.Collections;
using System.Collections.Generic;
using TalleMex.DeviceManager;
using TalleMex.Media;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Engine;
using TalleMex.Engine.EngineParts.Commands;
using TalleMex.Util;

namespace TalleMex.FileManagers
{
	/// <summary>
	/// Summary description for FileManagerGeneric.
	/// </summary>
	/// 
	public abstract class FileManagerGeneric
	{
		#region Fields
		/// <summary>
		/// Table mapping native locations to their associations. Set it through
		/// setFileAssociationCollection before any check-out, check-in, flush, clean or delete,
		/// because those use it directly; only t_moveFile creates an empty one when it is null.
		/// </summary>
		private FileAssociationCollection	m_FileAssociationCollection = null;
		#endregion

		#region Properties
		/// <summary>
		/// 
		/// </summary>
		public DeviceIdGeneric				deviceID
		{
			// Null when the protected parameterless constructor was used, because only the public
			// constructor assigns m_DeviceId; _upload passes this value into
			// NotEnoughFreeSpaceException.
			get { return m_DeviceId; }
		}
		#endregion

		#region Members
		/// <summary>
		/// 
		/// </summary>
		protected DeviceIdGeneric	m_DeviceId = null;
		#endregion

		#region Constructor
		/// <summary>
		/// 
		/// </summary>
		protected FileManagerGeneric()
		{
			// GetType() logs the concrete runtime type, so the entry names the subclass; the
			// device id stays null on this path.
			Logger.Write( "Ctor \"{0}()\"", Logger.LogStyle.none, GetType() );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="_DeviceId"></param>
		public FileManagerGeneric( DeviceIdGeneric _DeviceId )
		{
			// Logs the subclass type and the device id before storing the id.
			Logger.Write( "Ctor \"{0}({1})\"", Logger.LogStyle.none, GetType(), _DeviceId );
			m_DeviceId = _DeviceId;
		}
		#endregion

		#region Methods
		#region public
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public abstract FileProperties	t_getFileInfo( PathGeneric nativePath );

		/// <summary>
		/// Get directory entries.
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="recursive"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public virtual bool				t_listFilesAndFolders(	PathGeneric	nativePath,
																bool		recursive,
																ArrayList	list )
		{
			// Reports failure and leaves list untouched unless a subclass overrides it.
			return false;
		}

		/// <summary>
		/// Get directory files entries.
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="recursive"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public virtual bool				t_listFiles(	PathGeneric	nativePath,
														bool		recursive,
														ArrayList	list )
		{
			// Same default as t_listFilesAndFolders: false, with list unchanged.
			return false;
		}

		/// <summary>
		/// Get directory folders entries.
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="recursive"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public virtual bool				t_listFolders(	PathGeneric	nativePath,
														bool		recursive,
														ArrayList	list )
		{
			// Same default: false, with list unchanged.
			return false;
		}

		/// <summary>
		/// Создать уникальное имя файла (добавить в конце имени файла номер, если файл уже существует)
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public abstract PathGeneric	t_createUniqueFileName( PathGeneric nativePath );

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public abstract bool		t_Exists( PathGeneric nativePath );

		/// <summary>
		/// 
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public abstract bool		t_isValidCopyOperation( PathGeneric from, PathGeneric to );

		/// <summary>
		/// 
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public abstract bool		t_isValidMoveOperation( PathGeneric from, PathGeneric to );

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public abstract bool		t_isValidDeleteOperation( PathGeneric path );

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public virtual ulong		t_getDeviceFreeSpace( PathGeneric nativePath )
		{
			// The largest ulong, so the free-space check in _upload passes unless a subclass
			// reports real free space.
			return ulong.MaxValue;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public virtual ulong		t_getItemSize( PathGeneric nativePath )
		{
			// Paired with the unlimited free space above, this makes the _upload check pass by
			// default: ulong.MaxValue >= 1.
			return 1;
		}

		/// <summary>
		/// Calls the subclass doCopy. Any exception is logged with its stack trace and merged into
		/// errorList, and the result is false, so callers only need to test the bool.
		/// </summary>
		private bool _doCopy(PathGeneric from, PathGeneric to, ref ExceptionList errorList)
		{
			try
			{
				return( doCopy( from, to, ref errorList ) );
			}
			catch( Exception ex )
			{
				Logger.Write( "Exception occurs in FileManagerGeneric._doCopy(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace );
				// Merge returns the combined list, which is assigned back so the caller's ref sees
				// it.
				errorList = ExceptionList.Merge( errorList, ex );
			}

			// Reached only after an exception was caught.
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		protected virtual bool		doCopy( PathGeneric from,
											PathGeneric to,
											ref ExceptionList errorList )
		{
			// The default copy fails without adding an entry to errorList, so an upload or
			// download under a manager that does not override it fails with no recorded reason.
			return false;
		}

		/// <summary>
		/// Same exception-to-false handling as _doCopy, applied to the subclass move.
		/// </summary>
		private bool _doMove( PathGeneric from, PathGeneric to, ref ExceptionList errorList )
		{
			try
			{
				return( doMove( from, to, ref errorList ) );
			}
			catch( Exception ex )
			{
				Logger.Write( "Exception occurs in FileManagerGeneric._doMove(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace );
				errorList = ExceptionList.Merge( errorList, ex );
			}

			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		protected virtual bool		doMove( PathGeneric					from,
											PathGeneric					to,
											ref ExceptionList	errorList )
		{
			// The default move fails without an error entry, so _moveFile leaves the table
			// unchanged.
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		protected virtual bool		doDelete( PathGeneric		path,
											  ref ExceptionList	errorList )
		{
			// Unlike the copy and move defaults, the default delete records a
			// NotImplementedException, so the caller sees why it failed.
			errorList = ExceptionList.Merge( errorList, new NotImplementedException() );
			return false;
		}

		/// <summary>
		/// Public entry to the subclass delete, with the same exception handling as _doCopy;
		/// _deleteFile calls the _doDelete command wrapper rather than this method.
		/// </summary>
		public bool t__doDelete( PathGeneric path, ref ExceptionList errorList )
		{
			try
			{
				return( doDelete( path, ref errorList ) );
			}
			catch( Exception ex )
			{
				Logger.Write( "Exception occurs in FileManagerGeneric._doDelete(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace );
				errorList = ExceptionList.Merge( errorList, ex );
			}

			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		protected virtual bool		touch( PathGeneric nativePath, ref ExceptionList errorList )
		{
			// Reports success without touching the device, so write check-outs that skip the
			// download succeed by default.
			return true;
		}

		/// <summary>
		/// Gives touch the same exception-to-false handling as _doCopy.
		/// </summary>
		private bool _touch( PathGeneric nativePath, ref ExceptionList errorList )
		{
			try
			{
				return( touch( nativePath, ref errorList ) );
			}
			catch( Exception ex )
			{
				Logger.Write( "Exception occurs in FileManagerGeneric._touch(...). \"{0}\"\n{1}", Logger.LogStyle.none, ex, ex.StackTrace );
				errorList = ExceptionList.Merge( errorList, ex );
			}

			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		protected abstract string	_getDataString( PathGeneric nativePath );

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public string	t_getDataString( PathGeneric nativePath )
		{
			try
			{
				// An exception from the subclass is logged, and null is returned instead of
				// throwing.
				return( _getDataString( nativePath ) );
			}
			catch( Exception ex )
			{
				Logger.Write( ex );
			}

			return( null );
		}
		#endregion
		#region internal
		/// <summary>
		/// 
		/// </summary>
		/// <param name="_FileAssociationCollection"></param>
		public void setFileAssociationCollection( FileAssociationCollection _FileAssociationCollection )
		{
			// Replaces the table wholesale; associations held only in the previous table are no
			// longer consulted by this manager.
			m_FileAssociationCollection = _FileAssociationCollection;
		}

		//
		// Unsafe methods, must be protected from using by several thrads
		//
		private bool _upload( FileAssociations fileAssoc, ref ExceptionList errorList )
		{
			// Copies one accessible copy back to the native location when a write check-out has
			// marked the file for upload. When nothing is pending, true is returned at once.
			if( fileAssoc.needUpload )
			{
				// Walks the accessible copies in the collection's key order and stops at the first
				// one that settles the upload. For example, with keys A and B and native N, a
				// successful copy from A to N breaks out, B is never read, and needUpload is
				// cleared.
				foreach( PathGeneric accessibleLocation in fileAssoc.accessibleLocations.Keys )
				{
					// do not copy source file to itself
					if( accessibleLocation.CompareTo( fileAssoc.nativeLocation ) == 0 )
					{
						// An entry that is the native location itself needs no copy, so the loop
						// ends here and the upload counts as done.
						break;
					}

					// Free space is measured on the native location, which is the copy target;
					// size is measured on the accessible copy being read. Both go through the
					// pool.
					var deviceFreeSpace = FileManagersPool.Instance.getDeviceFreeSpace( fileAssoc.nativeLocation );
					var accessibleItemSize = FileManagersPool.Instance.getItemSize( accessibleLocation );

					// For example, 500 free against an item size of 700 takes the else branch,
					// which records NotEnoughFreeSpaceException and returns false without copying.
					if( deviceFreeSpace >= accessibleItemSize )
					{
						if( _doCopy( accessibleLocation, fileAssoc.nativeLocation, ref errorList ) )
						{
							break;
						}

						// A failed copy returns at once and needUpload stays true, so a later
						// flush will try the upload again.
						return false;
					}
					else
					{
						// The exception carries this manager's device id and the file name of the
						// copy that did not fit.
						errorList = ExceptionList.Merge( errorList, new NotEnoughFreeSpaceException( deviceID, accessibleLocation.GetFileName() ) );
						return false;
                    }
				}

				// Cleared only after the loop, so each false return above keeps the file marked.
				// An empty accessible list runs no iterations and clears the flag directly.
				fileAssoc.needUpload = false;
			}

			return true;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <returns></returns>
		private bool _upload( FileAssociations fileAssoc, PathGeneric accessiblePath, ref ExceptionList errorList )
		{
			// Variant used by _download. It does the same upload but never reads from
			// accessiblePath, the copy about to be filled, and it does no free-space check.
			if( fileAssoc.needUpload )
			{
				foreach( PathGeneric accessibleLocation in fileAssoc.accessibleLocations.Keys )
				{
					// Skips the entry for the download target, so it is not used as the source.
					if( accessibleLocation != accessiblePath )
					{
						// do not copy source file to itself
						if( accessibleLocation.CompareTo( fileAssoc.nativeLocation ) == 0 )
						{
							break;
						}

						if( _doCopy( accessibleLocation, fileAssoc.nativeLocation, ref errorList ) )
						{
							break;
						}

						// Any failed copy ends the upload with false and leaves needUpload
						// unchanged.
						return false;
					}
				}

				fileAssoc.needUpload = false;
			}

			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <returns></returns>
		private bool _download( FileAssociations fileAssoc, PathGeneric accessiblePath, ref ExceptionList errorList )
		{
			// The native file is first brought up to date from the other accessible copies, so the
			// copy below hands out current content.
			if( !_upload( fileAssoc, accessiblePath, ref errorList ) )
			{
				return false;
			}

			// When the accessible path is the native location itself, there is nothing to copy and
			// the download succeeds.
			if( fileAssoc.nativeLocation.CompareTo( accessiblePath ) != 0 )
			{
				if( !_doCopy( fileAssoc.nativeLocation, accessiblePath, ref errorList ) )
				{
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <param name="accessiblePath"></param>
		/// <returns></returns>
		private bool _checkOutForRead( FileAssociations	fileAssoc,
									   ref PathGeneric	accessiblePath,
									   bool				forcePath,
									   ref ExceptionList	errorList )
		{
			// Starts true, so a path that addFileAssociation reports as needing no download
			// succeeds without any copy.
			bool ok = true;

			{
				bool needDownload = false;

				// Locking the association serializes the table update, the copy and the cleanup
				// with flush, write check-out, delete, move and clean, which lock the same object.
				lock( fileAssoc )
				{
					// accessiblePath is passed by ref, so the path used below is whatever this
					// call leaves in it; needDownload tells whether that path still has to be
					// filled from the native file.
					m_FileAssociationCollection.addFileAssociation( fileAssoc.nativeLocation, ref accessiblePath, forcePath, ref needDownload );

					// copy or create file
					if( needDownload )
					{
						ok = _download( fileAssoc, accessiblePath, ref errorList );
					}

					if( !ok )
					{
						// A failed download removes the entry again, so the table does not list a
						// copy that was never produced.
						fileAssoc.accessibleLocations.Remove( accessiblePath );
					}
				}
			}

			return( ok );
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="waitFor"></param>
		/// <returns></returns>
		public bool t_checkOutForRead( PathGeneric	nativePath,
									   ref PathGeneric accessiblePath,
									   bool			forcePath,
									   int			waitFor,
									   ref ExceptionList	errorList )
		{
			// When copying from nativePath to accessiblePath is not valid, false is returned with
			// nothing acquired.
			if( isValidCopyOperation( nativePath, accessiblePath ) )
			{
				// addFile hands back the association for nativePath. The rest of the method
				// acquires it, and t_checkIn later looks it up by the same path.
				FileAssociations fileAssoc = m_FileAssociationCollection.addFile( nativePath );
			
				// When read(waitFor) returns false, the method returns false without ending any
				// operation.
				if( fileAssoc.read( waitFor ) )
				{
					bool ok = _checkOutForRead( fileAssoc, ref accessiblePath, forcePath, ref errorList );

					if( !ok )
					{
						// Read mode is released only on failure. On success it stays held until
						// t_checkIn ends it, so each successful check-out must be paired with a
						// check-in.
						fileAssoc.endOperation();
					}

					return( ok );
				}
			}

			return( false );
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="doCopy"></param>
		/// <returns></returns>
		private bool _checkOutForWrite( FileAssociations	fileAssoc,
										ref PathGeneric		accessiblePath,
										bool				doCopy,
										bool				forcePath,
										ref ExceptionList	errorList )
		{
			// Starts true but is always reassigned by the download or touch below.
			bool ok = true;

			lock( fileAssoc )
			{
				bool needDownload = false;

				// As in the read path, this may change accessiblePath through ref and report
				// whether the path must be filled.
				m_FileAssociationCollection.addFileAssociation( fileAssoc.nativeLocation, ref accessiblePath, forcePath, ref needDownload );

				// copy or create file
				if( needDownload && doCopy )
				{
					// Existing content is copied only when the path needs filling and the caller
					// asked for it with doCopy. In every other case the path is only touched, so
					// with doCopy false the writer starts from whatever touch leaves there.
					ok = _download( fileAssoc, accessiblePath, ref errorList );
				}
				else
				{
					ok = _touch( accessiblePath, ref errorList );
				}

				if( ok )
				{
					// Deletes every other temporary copy and drops the native location from the
					// list without deleting it, so the path being written is the only entry left.
					ok = removeFileAssociationsExcludeOne( fileAssoc, accessiblePath, ref errorList );

					if( ok )
					{    
						// Marks the file for upload. t_flush, or the download of a later read
						// check-out, copies this path back to the native location.
						fileAssoc.needUpload = true;
					}
					else if( needDownload == true )
					{
                        // clean accessibleLocations list for new accessiblePath, newly created in m_FileAssociationCollection.addFileAssociation( ... )
						if( doCopy )
						{
							// The newly registered path is removed only when a copy was made. With
							// doCopy false, the touched path stays listed.
							fileAssoc.accessibleLocations.Remove( accessiblePath );
						}
					}
				}
				else
				{
					// A failed download or touch drops the path from the list.
					fileAssoc.accessibleLocations.Remove( accessiblePath );
				}
			}

			return ok;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="doCopy"></param>
		/// <param name="waitFor"></param>
		/// <returns></returns>
		public bool t_checkOutForWrite( PathGeneric	nativePath,
										ref PathGeneric accessiblePath,
										bool			forcePath,
										bool			doCopy,
										int				waitFor,
										ref ExceptionList	errorList )
		{
            // Same validation and lookup as the read check-out.
            if (isValidCopyOperation(nativePath, accessiblePath))
            {
                FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);

                // write(waitFor) acquires write mode. As with reads, success keeps the mode until
                // t_checkIn.
                if (fileAssoc.write(waitFor))
                {
                    bool ok = _checkOutForWrite(fileAssoc, ref accessiblePath, doCopy, forcePath, ref errorList);

                    if (!ok)
                    {
                        // On failure the association is set free before its operation ends; the
                        // read variant only ends the operation.
                        fileAssoc.setFree();
                        fileAssoc.endOperation();
                    }

                    return (ok);
                }
            }

            return (false);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <returns></returns>
		public bool t_tryCheckOutForRead( PathGeneric		nativePath,
										  ref PathGeneric	accessiblePath,
										  bool				forcePath,
										  ref ExceptionList	errorList )
		{
			// Same flow as t_checkOutForRead.
			if( isValidCopyOperation( nativePath, accessiblePath ) )
			{
				FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);
			
				// Read mode is taken through tryRead instead of waiting up to a caller-given time.
				if( fileAssoc.tryRead() )
				{
					bool ok = _checkOutForRead( fileAssoc, ref accessiblePath, forcePath, ref errorList );

					if( !ok )
					{
						// Released only on failure, as in the waiting variant.
						fileAssoc.endOperation();
					}

					return( ok );
				}
			}

			return( false );
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="doCopy"></param>
		/// <returns></returns>
		public bool t_tryCheckOutForWrite( PathGeneric		nativePath,
										   ref PathGeneric	accessiblePath,
										   bool				forcePath,
										   bool				doCopy,
										   ref ExceptionList	errorList )
		{
			// Same flow as t_checkOutForWrite.
			if( isValidCopyOperation( nativePath, accessiblePath ) )
			{
				FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);

				// Write mode is taken through tryWrite instead of a timed wait.
				if( fileAssoc.tryWrite() )
				{
					bool ok = _checkOutForWrite( fileAssoc, ref accessiblePath, doCopy, forcePath, ref errorList );

					if( !ok )
					{
						// Same failure release as the waiting variant: setFree, then endOperation.
						fileAssoc.setFree();
						fileAssoc.endOperation();
					}

					return( ok );
				}
			}

			return( false );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool t_checkIn( PathGeneric nativePath )
		{
			bool ok = false;

			// Looks the association up without adding one. A path that was never checked out, or
			// was since cleaned, returns false and changes nothing.
			FileAssociations fileAssoc = m_FileAssociationCollection.getFileAssociations(nativePath);
			if (fileAssoc != null)
			{
				// Releases the mode taken by a successful check-out. No lock is taken and
				// needUpload is untouched, so check-in writes nothing back.
				fileAssoc.endOperation();
			
				ok = true;
			}

			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool t_flush( PathGeneric nativePath, ref ExceptionList	errorList )
		{
			bool ok = false;

			// Looks up without adding, so an unknown path returns false.
			FileAssociations fileAssoc = m_FileAssociationCollection.getFileAssociations(nativePath);
			if (fileAssoc != null)
			{
				// Read mode is requested with Int32.MaxValue as the wait, the largest int.
				if (fileAssoc.read(Int32.MaxValue))
				{
					lock( fileAssoc )
					{
						// The upload runs under the association lock, the same lock the check-out
						// paths hold while they change the accessible list.
						ok = _upload(fileAssoc, ref errorList);
					}

					// Read mode ends whether or not the upload succeeded; a failed upload leaves
					// needUpload set.
					fileAssoc.endOperation();
				}
			}

			return ok;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <returns></returns>
		public bool needFlush( FileAssociations fileAssoc )
		{
			// True only for an association that exists and has a pending upload; null counts as
			// nothing to flush.
			return( fileAssoc != null && fileAssoc.needUpload );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool needFlush( PathGeneric nativePath )
		{
			// A null path returns false before any lookup.
			if( nativePath == null )
			{
				return( false );
			}

			// The lookup result goes to the overload above, which treats null as nothing to flush.
			return( needFlush( m_FileAssociationCollection.getFileAssociations( nativePath ) ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <returns></returns>
		private bool removeFileAssociationsExcludeOne( FileAssociations fileAssoc,
													   PathGeneric		excludeAccessibleLocation,
													   ref ExceptionList	errorList )
		{
			// Stays true for entries that match the native location, because those are dropped
			// without any deletion.
			bool ok = true;

			// A null association returns true with nothing removed.
			if (fileAssoc != null)
			{
				lock( fileAssoc )
				{
					// Runs from the last index down so that RemoveAt(i) does not shift entries
					// still to be visited. For example, with keys [N, T1, T2] and T2 excluded: T2
					// is kept, T1 is deleted through the pool and removed, and N is removed from
					// the list without touching the native file, leaving [T2].
					for (int i = fileAssoc.accessibleLocations.Count - 1; i >= 0; i--)
					{
						PathGeneric accessibleLocation = (PathGeneric)fileAssoc.accessibleLocations.GetKey(i);

						if( accessibleLocation.CompareTo( excludeAccessibleLocation ) != 0 )
						{
							if( accessibleLocation.CompareTo( fileAssoc.nativeLocation ) != 0 )
							{
								// Temporary copies are deleted through the pool; the native
								// location is never deleted here.
								ok = FileManagersPool.Instance._deleteTemporaryLocation( accessibleLocation, ref errorList );
							}
							// The first failed deletion stops the loop. The failed entry and every
							// lower-indexed entry stay in the list.
							if( !ok )
							{
								return( ok );
							}
							fileAssoc.accessibleLocations.RemoveAt( i );
						}
					}
				}
			}

			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <returns></returns>
		//
		// Unsafe methods, must be protected from using by several thrads
		//
		private bool _deleteFile(FileAssociations fileAssoc, ref ExceptionList	errorList)
		{
			// The caller already holds delete mode; the lock also serializes with the check-out,
			// flush and move paths that lock the same association.
			lock( fileAssoc )
			{
				// Every accessible entry is removed. Each temporary copy is deleted on the device,
				// but the native location is not, because it is deleted below.
				for (int i = fileAssoc.accessibleLocations.Count - 1; i >= 0; i--)
				{
					PathGeneric accessibleLocation = (PathGeneric)fileAssoc.accessibleLocations.GetKey(i);

					// A failed temporary deletion returns before the native file is touched,
					// leaving that entry and the lower-indexed entries listed.
					if ( accessibleLocation.CompareTo( fileAssoc.nativeLocation ) != 0
						&& !FileManagersPool.Instance._deleteTemporaryLocation( accessibleLocation, ref errorList ) )
					{
						return( false );
					}
					fileAssoc.accessibleLocations.RemoveAt(i);
				}

				// The native delete goes through the _doDelete command wrapper, and the
				// association leaves the table only when that delete succeeds.
				if (_doDelete(fileAssoc.nativeLocation, ref errorList))
				{
					m_FileAssociationCollection.removeFile(fileAssoc.nativeLocation);
					return(true);
				}
			}

			return false;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="waitFor"></param>
		/// <returns></returns>
		public bool t_deleteFile( PathGeneric nativePath, int waitFor, ref ExceptionList	errorList )
		{
			// An invalid delete returns false before anything is cleaned or acquired.
			if( isValidDeleteOperation( nativePath ) )
			{
				// Temporary copies are cleared first within the caller's wait, then addFile
				// creates a fresh association for the delete itself.
				cleanFile( nativePath, false, waitFor, ref errorList ); //delete all temporary accessible copies of the nativePath, if present

				FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);
                
				// delete(waitFor) must grant delete mode before anything is removed; otherwise
				// false is returned, with the temporary copies already cleaned above.
				if( fileAssoc != null && fileAssoc.delete(waitFor) )
				{
					bool ok = _deleteFile( fileAssoc, ref errorList );

					if (!ok)
					{
						// setFree is called only on failure. endOperation runs in both outcomes,
						// releasing delete mode even after the association has left the table.
						fileAssoc.setFree();
					}

					fileAssoc.endOperation();

					return( ok );
				}
			}

			return( false );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fileAssoc"></param>
		/// <returns></returns>
		//
		// Unsafe methods, must be protected from using by several thrads
		//
		private bool _moveFile(FileAssociations	fileAssoc,
							   PathGeneric		newNativePath,
							   ref ExceptionList	errorList )
		{
			// The caller holds move mode; the lock serializes with the paths that change the
			// accessible list.
			lock( fileAssoc )
			{
				// Moving a file onto its own path returns false without calling doMove. The table
				// is rewritten only after the device move succeeds.
				if( ( fileAssoc.nativeLocation.CompareTo( newNativePath ) != 0 )
					&& _doMove( fileAssoc.nativeLocation, newNativePath, ref errorList ) )
				{
					// Re-keys the association: the entry for the old path is removed, and a new
					// one for newNativePath gets the same accessible list and needUpload flag.
					m_FileAssociationCollection.removeFile( fileAssoc.nativeLocation );
					
					// The old native location no longer holds the file after the move, so it is
					// dropped from the list that is passed on.
					if( fileAssoc.accessibleLocations.Contains( fileAssoc.nativeLocation ) )
					{
						fileAssoc.accessibleLocations.Remove( fileAssoc.nativeLocation );
					}
					
					m_FileAssociationCollection.addFile( newNativePath, fileAssoc.accessibleLocations, fileAssoc.needUpload );

					return(true);
				}
			}

			return false;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="newNativePath"></param>
		/// <returns></returns>
		public bool t_moveFile( PathGeneric nativePath, PathGeneric newNativePath, int waitFor, ref ExceptionList	errorList )
		{
            // An invalid move returns false with nothing acquired.
            if (isValidMoveOperation(nativePath, newNativePath))
            {
                // Only this entry point creates an empty table when none was set; the other
                // operations expect setFileAssociationCollection to have been called.
                if (m_FileAssociationCollection == null)
                {
                    m_FileAssociationCollection = new FileAssociationCollection();
                }

                FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);

                // Move mode must be granted within waitFor; a null association also gives false.
                if (fileAssoc != null && fileAssoc.move(waitFor))
                {
                    bool ok = _moveFile(fileAssoc, newNativePath, ref errorList);

                    if (!ok)
                    {
                        // setFree only on failure; the move mode is ended in both outcomes.
                        fileAssoc.setFree();
                    }

                    fileAssoc.endOperation();

                    return (ok);
                }
            }

            return (false);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool t_tryDeleteFile( PathGeneric nativePath, ref ExceptionList	errorList )
		{
			if( isValidDeleteOperation( nativePath ) )
			{
				// With tryOnly set, the zero wait is not used, because cleanFile takes delete mode
				// through tryDelete.
				cleanFile( nativePath, true, 0, ref errorList ); //delete all temporary accessible copies of the nativePath, if present

				FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);
                
				// tryDelete takes delete mode instead of a timed wait; the rest matches
				// t_deleteFile.
				if( fileAssoc != null && fileAssoc.tryDelete() )
				{
					bool ok = _deleteFile( fileAssoc, ref errorList );

					if (!ok)
					{
						fileAssoc.setFree();
					}

					fileAssoc.endOperation();

					return( ok );
				}
			}

			return( false );
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="newNativePath"></param>
		/// <returns></returns>
		public bool t_tryMoveFile( PathGeneric		nativePath,
								   PathGeneric		newNativePath,
								   ref ExceptionList	errorList )
		{
			// Same flow as t_moveFile, with tryMove in place of move(waitFor).
			if( isValidMoveOperation( nativePath, newNativePath ) )
			{
				FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);

				if( fileAssoc != null && fileAssoc.tryMove() )
				{
					bool ok = _moveFile( fileAssoc, newNativePath, ref errorList );

					if (!ok)
					{
						fileAssoc.setFree();
					}

					fileAssoc.endOperation();

					return( ok );
				}
			}

			return( false );
		}

		/// <summary>
		/// Delete ALL temporary accessible copies of the nativePath, if presents
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool t_CleanFile( PathGeneric nativePath, ref ExceptionList	errorList	)
		{
			// Waits with Int32.MaxValue, the largest int, for delete mode before removing the
			// copies.
			return( cleanFile( nativePath, false, Int32.MaxValue, ref errorList ) );
		}

		/// <summary>
		/// Deletes every temporary copy of nativePath and drops the file from the table, leaving
		/// the native file in place. tryOnly chooses tryDelete over delete(waitFor).
		/// </summary>
		private bool cleanFile( PathGeneric nativePath, bool tryOnly, int waitFor, ref ExceptionList errorList )
		{
			bool	ok = true;

			// Returns false when deleting nativePath is not valid. True is also returned when
			// delete mode could not be obtained, because ok changes only through the deletions.
			if( isValidDeleteOperation( nativePath ) )
			{
				// addFile hands back an association for nativePath, which removeFile below drops
				// from the table again.
				FileAssociations fileAssoc = m_FileAssociationCollection.addFile(nativePath);

				// The wait given by the caller bounds how long cleaning blocks until the delete
				// state is granted.
				if (fileAssoc != null && ( tryOnly ? fileAssoc.tryDelete() : fileAssoc.delete(waitFor) ))
				{
					lock( fileAssoc )
					{
						for (int i = fileAssoc.accessibleLocations.Count - 1; i >= 0; i--)
						{
							PathGeneric accessibleLocation = (PathGeneric)fileAssoc.accessibleLocations.GetKey(i);

							if( accessibleLocation.CompareTo( fileAssoc.nativeLocation ) != 0 )
							{
								// ok is combined with &=, so a failed deletion is recorded but the
								// loop goes on. For example, with two temporaries where the first
								// fails, the second is still deleted, both entries are removed,
								// and false is returned.
								ok &= FileManagersPool.Instance._deleteTemporaryLocation( accessibleLocation, ref errorList );
							}

							// Entries are removed even when their deletion failed, unlike
							// removeFileAssociationsExcludeOne, which stops at the first failure.
							fileAssoc.accessibleLocations.RemoveAt(i);
						}

						// The whole association leaves the table, so a later t_checkIn or t_flush
						// for this path returns false.
						m_FileAssociationCollection.removeFile( fileAssoc.nativeLocation );
					}

					// Delete mode is ended after the lock is released.
					fileAssoc.endOperation();
				}
			}
			else
			{
				ok = false;
			}

			return( ok );
		}
		#endregion
		#region commands
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public FileProperties getFileInfo( PathGeneric nativePath )
		{
			// exception is a local here, so anything the engine reports through it is not passed
			// on to the caller.
			Exception exception = null;
			// Wraps the request in a CommandGetFileInfo for this manager, runs it through the
			// engine, and casts the returned object to FileProperties.
			return( (FileProperties)AppEngine.instance.Core.ExecuteCommand( new CommandGetFileInfo( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="recursive"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public bool listFilesAndFolders( PathGeneric nativePath, bool recursive, ArrayList list )
		{
			Exception exception = null;
			// Same pattern; the result is unboxed to bool, and list goes into the command object.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandListFilesAndFolders( this, nativePath, recursive, list ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="recursive"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public bool listFiles( PathGeneric nativePath, bool recursive, ArrayList list )
		{
			Exception exception = null;
			// Same pattern as listFilesAndFolders, with CommandListFiles.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandListFiles( this, nativePath, recursive, list ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="recursive"></param>
		/// <param name="list"></param>
		/// <returns></returns>
		public bool listFolders( PathGeneric nativePath, bool recursive, ArrayList list )
		{
			Exception exception = null;
			// Same pattern, with CommandListFolders.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandListFolders( this, nativePath, recursive, list ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public PathGeneric createUniqueFileName( PathGeneric nativePath )
		{
			Exception exception = null;
			// Same pattern; the result is cast to PathGeneric.
			return( (PathGeneric)AppEngine.instance.Core.ExecuteCommand( new CommandCreateUniqueFileName( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool Exists( PathGeneric nativePath )
		{
			Exception exception = null;
			// Same pattern; the result is unboxed to bool.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandExists( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public ulong getDeviceFreeSpace( PathGeneric nativePath )
		{
			Exception exception = null;
			// Unboxed as ulong; _upload calls this through the pool for the native location's free
			// space.
			return( (ulong)AppEngine.instance.Core.ExecuteCommand( new CommandGetDeviceFreeSpace( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public ulong getItemSize( PathGeneric nativePath )
		{
			Exception exception = null;
			// Unboxed as ulong; _upload compares this size against the free space.
			return( (ulong)AppEngine.instance.Core.ExecuteCommand( new CommandGetItemSize( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool isValidDeleteOperation( PathGeneric path )
		{
			Exception exception = null;
			// The delete paths and cleanFile call this before they acquire anything.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandIsValidDeleteOperation( this, path ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public string getDataString( PathGeneric nativePath )
		{
			Exception exception = null;
			// Same pattern; the result is cast to string.
			return( (string)AppEngine.instance.Core.ExecuteCommand( new CommandGetDataString( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <returns></returns>
		public bool checkIn( PathGeneric nativePath )
		{
			Exception exception = null;
			// Same pattern, with CommandCheckIn.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandCheckIn( this, nativePath ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool _doDelete( PathGeneric path, ref ExceptionList errorList )
		{
			Exception exception = null;
			// The caller's errorList is handed to the command, and the engine's reply comes back
			// through exception.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new Command_doDelete( this, path, errorList ), ref exception, false );
			// errorList is overwritten, not merged, by the exception the engine returned, cast to
			// ExceptionList.
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool flush( PathGeneric nativePath, ref ExceptionList errorList )
		{
			Exception exception = null;
			// Same error-list handling as _doDelete.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new CommandFlush( this, nativePath, errorList ), ref exception, false );
			// The incoming list is replaced by what the engine reports.
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool CleanFile( PathGeneric nativePath, ref ExceptionList errorList )
		{
			Exception exception = null;
			// Same error-list handling as _doDelete.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new CommandCleanFile( this, nativePath, errorList ), ref exception, false );
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool tryDeleteFile( PathGeneric nativePath, ref ExceptionList errorList )
		{
			Exception exception = null;
			// Same error-list handling as _doDelete.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new CommandTryDeleteFile( this, nativePath, errorList ), ref exception, false );
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="waitFor"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool deleteFile( PathGeneric nativePath, int waitFor, ref ExceptionList errorList )
		{
			Exception exception = null;
			// waitFor is passed into the command together with the error list.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new CommandDeleteFile( this, nativePath, waitFor, errorList ), ref exception, false );
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public bool isValidCopyOperation( PathGeneric from, PathGeneric to )
		{
			Exception exception = null;
			// The t_ check-out methods call this before acquiring any mode.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandIsValidCopyOperation( this, from, to ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public bool isValidMoveOperation( PathGeneric from, PathGeneric to )
		{
			Exception exception = null;
			// t_moveFile and t_tryMoveFile call this before acquiring move mode.
			return( (bool)AppEngine.instance.Core.ExecuteCommand( new CommandIsValidMoveOperation( this, from, to ), ref exception, false ) );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="newNativePath"></param>
		/// <param name="waitFor"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool moveFile( PathGeneric nativePath, PathGeneric newNativePath, int waitFor, ref ExceptionList errorList )
		{
			Exception exception = null;
			// Same error-list handling as _doDelete; waitFor goes into the command.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new CommandMoveFile( this, nativePath, newNativePath, waitFor, errorList ), ref exception, false );
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="newNativePath"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool tryMoveFile( PathGeneric nativePath, PathGeneric newNativePath, ref ExceptionList errorList )
		{
			Exception exception = null;
			// Same error-list handling as _doDelete.
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( new CommandTryMoveFile( this, nativePath, newNativePath, errorList ), ref exception, false );
			errorList = (ExceptionList)exception;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="forcePath"></param>
		/// <param name="waitFor"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool checkOutForRead( PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath, int waitFor, ref ExceptionList errorList )
		{
			Exception exception = null;
			// accessiblePath is passed by value into the command, so any change made during the
			// check-out lives only in the command object.
			CommandCheckOutForRead command = new CommandCheckOutForRead( this, nativePath, accessiblePath, forcePath, waitFor, errorList );
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( command, ref exception, false );
			errorList = (ExceptionList)exception;
			// A ref parameter cannot be stored in an object, so the accessible path chosen during
			// check-out is read back from the command's accessiblePath property.
			accessiblePath = command.accessiblePath;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="forcePath"></param>
		/// <param name="doCopy"></param>
		/// <param name="waitFor"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool checkOutForWrite( PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath, bool doCopy, int waitFor, ref ExceptionList errorList )
		{
			Exception exception = null;
			CommandCheckOutForWrite command = new CommandCheckOutForWrite( this, nativePath, accessiblePath, forcePath, doCopy, waitFor, errorList );
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( command, ref exception, false );
			errorList = (ExceptionList)exception;
			// The accessible path is read back from the command, as in checkOutForRead.
			accessiblePath = command.accessiblePath;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="forcePath"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool tryCheckOutForRead( PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath, ref ExceptionList errorList )
		{
			Exception exception = null;
			CommandTryCheckOutForRead command = new CommandTryCheckOutForRead( this, nativePath, accessiblePath, forcePath, errorList );
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( command, ref exception, false );
			errorList = (ExceptionList)exception;
			// The accessible path is read back from the command, as in checkOutForRead.
			accessiblePath = command.accessiblePath;
			return( ok );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="nativePath"></param>
		/// <param name="accessiblePath"></param>
		/// <param name="forcePath"></param>
		/// <param name="doCopy"></param>
		/// <param name="errorList"></param>
		/// <returns></returns>
		public bool tryCheckOutForWrite( PathGeneric nativePath, ref PathGeneric accessiblePath, bool forcePath, bool doCopy, ref ExceptionList errorList )
		{
			Exception exception = null;
			CommandTryCheckOutForWrite command = new CommandTryCheckOutForWrite( this, nativePath, accessiblePath, forcePath, doCopy, errorList );
			bool ok = (bool)AppEngine.instance.Core.ExecuteCommand( command, ref exception, false );
			errorList = (ExceptionList)exception;
			// The accessible path is read back from the command, as in checkOutForRead.
			accessiblePath = command.accessiblePath;
			return( ok );
		}
		#endregion
		#endregion
	}
}
