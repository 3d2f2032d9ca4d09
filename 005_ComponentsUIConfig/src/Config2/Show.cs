using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Components.UI.Config.Config2
{
	/// <summary>
	/// A recording session whose show_data.xml is written to every drive in its list, each copy
	/// marking its own drive as "this_drive" so a moved or renamed drive can be found again by
	/// GUID.
	/// </summary>
	public class Show
	{
		private Guid m_id;
		private String m_directory;
		private String m_name;
		private Boolean m_IsDebug;

		/// <summary>
		/// Returns null on any failure, including a missing file, bad XML, a missing or malformed
		/// GUID attribute or a non-numeric input, because the whole body sits in one catch.
		/// </summary>
		public static Show Load(string sessions_path, string session_name)
		{
			Show s = null;
			try
			{
				StreamReader sr = new StreamReader(Path.Combine(Path.Combine(sessions_path, session_name), "show_data.xml"));

				XElement show_xml = XElement.Parse(sr.ReadToEnd());

				sr.Close();

				s = new Show();

				// A missing IsDebug attribute reads as false.
				s.m_IsDebug = ((bool?)show_xml.Attribute("IsDebug")).GetValueOrDefault();
				s.m_id = new Guid((string)show_xml.Attribute("GUID"));


				// Default filename format
				s.m_recorded_filename_format = "Zennonia_ReplayX_Stream{0}_Track{1}.mpg";
				XAttribute filename_format_attr = show_xml.Attribute("recording_filename_format");
				if (null != filename_format_attr)
					s.m_recorded_filename_format = filename_format_attr.Value;


				XAttribute thumb_drive_attr = show_xml.Attribute("dedicated_thumb_drive");

				// Guid.Empty means no dedicated thumbnail drive; Save writes the attribute only
				// when it is not empty.
				s.m_dedicated_thumb_drive_id = null != thumb_drive_attr ? new Guid(thumb_drive_attr.Value) : Guid.Empty;

				s.m_name = session_name;

				//---------------------------------------------------------------------------------------------------------------
				//
				// Remove the root from the session path as it is found again on different drives.
				//
				//---------------------------------------------------------------------------------------------------------------

				string sessionRootPath = Path.GetPathRoot(sessions_path);

				// Path.GetPathRoot can return null, which would throw here and make Load return
				// null; the New overloads check for null first.
				if (0 != sessionRootPath.Length)
					s.m_directory = sessions_path.Substring(sessionRootPath.Length);
				else
					s.m_directory = sessions_path;


				// Every child element is read as a drive, whether it is "this_drive" or "drive",
				// and -1 marks a camera slot with no input.
				foreach (XElement drive in show_xml.Elements())
				{
					Drive d = new Drive();

					d.m_id = new Guid((string)drive.Attribute("GUID"));
					d.m_camA = -1;
					d.m_camB = -1;

					// Only the first two recording elements are kept; any further ones are
					// ignored.
					foreach (XElement recording in drive.Elements("recording"))
					{
						Int32 input = Convert.ToInt32((string)recording.Attribute("input"));

						if (-1 == d.m_camA)
							d.m_camA = input;
						else if (-1 == d.m_camB)
							d.m_camB = input;
						else
							break;
					}

					// The drive that was read is named after the root actually used now, not the
					// stored drive_name, so a changed drive letter is picked up at once.
					if ("this_drive" == drive.Name)
						d.m_drive_name = sessionRootPath;
					else
						d.m_drive_name = (string)drive.Attribute("drive_name");

					s.m_drives.Add(d);
				}

				// The order Clips, Stills, Audio fixes the index written into "*n*" paths, so
				// reordering these lines would remap stored paths. Entries are lower-cased and end
				// in a separator so that a case-folded prefix match in ToSerializePath works.
				s.m_media_directories.Add(Path.GetFullPath(DirectoryProperties.GetFirstDirectory(DirectoryProperties.ShortcutType.Clips) + session_name + Path.DirectorySeparatorChar).ToLower());
				s.m_media_directories.Add(Path.GetFullPath(DirectoryProperties.GetFirstDirectory(DirectoryProperties.ShortcutType.Stills) + session_name + Path.DirectorySeparatorChar).ToLower());
				s.m_media_directories.Add(Path.GetFullPath(DirectoryProperties.GetFirstDirectory(DirectoryProperties.ShortcutType.Audio) + session_name + Path.DirectorySeparatorChar).ToLower());
			}
			catch
			{
				s = null;
			}

			return s;
		}


		private class Drive
		{
			public Guid m_id;
			public String m_drive_name;
			public Int32 m_camA;
			public Int32 m_camB;
			public Boolean m_b_mounted;
		}

		/// <summary>
		/// Reuses the GUID of a drive already in the list with the same name, ignoring case, so a
		/// duplicate name gets the same id; otherwise a fresh GUID is returned.
		/// </summary>
		private static Guid GetDriveGuid(List<Drive> drives, string driveName)
		{
			driveName = driveName.ToLower();

			foreach (Drive existingDrive in drives)
				if (existingDrive.m_drive_name.ToLower() == driveName)
					return existingDrive.m_id;

			return Guid.NewGuid();
		}

		/// <summary>
		/// Builds a new session from the drives chosen in the UI, always adds the session root
		/// drive, settles the thumbnail drive and then writes show_data.xml to every drive.
		/// </summary>
		public static Show New(string sessions_path, string session_name, List<ShowDrive> show_drives, string dedicated_thumb_drive_name, Boolean isDebug)
		{
			Show s = new Show();

			s.m_IsDebug = isDebug;

			// If we're creating a new show, we'll ask for a new guid.
			s.m_id = Guid.NewGuid();

			s.m_name = session_name;


			//---------------------------------------------------------------------------------------------------------------
			//
			// Remove the root from the session path as it is found again on different drives.
			//
			//---------------------------------------------------------------------------------------------------------------

			string sessionRootPath = Path.GetPathRoot(sessions_path);

			if (null != sessionRootPath && 0 != sessionRootPath.Length)
				s.m_directory = sessions_path.Substring(sessionRootPath.Length);
			else
				s.m_directory = sessions_path;


			//
			// Check if we need to add the root drive as a recording drive.
			//
			bool bUsingRootDrive = false;

			for (int drive_i = 0; drive_i < show_drives.Count; drive_i++)
			{
				Drive d = new Drive();

				d.m_drive_name = show_drives[drive_i].m_drive_name;
				d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);
				d.m_camA = (Int32)show_drives[drive_i].m_camA;
				d.m_camB = (Int32)show_drives[drive_i].m_camB;
				d.m_b_mounted = true;

				s.m_drives.Add(d);

				// A null root from GetPathRoot would throw here even though the check above allows
				// it.
				if (sessionRootPath.ToLower() == show_drives[drive_i].m_drive_name.ToLower())
					bUsingRootDrive = true;
			}

			if (!bUsingRootDrive)
			{
				Drive d = new Drive();

				d.m_drive_name = sessionRootPath;
				d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);

				// we're not using it to record
				d.m_camA = d.m_camB = -1;

				d.m_b_mounted = true;

				// Always store the root drive.
				s.m_drives.Add(d);
			}

			// A thumbnail drive that records a camera cannot hold thumbnails, so the id is
			// cleared; a drive that records nothing is reused, and a name not yet listed is added
			// as a non-recording drive.
			if (!String.IsNullOrEmpty(dedicated_thumb_drive_name))
			{
				//
				// See if we can simply use one of the recording drives because it isn't used in
				// recording.
				//
				dedicated_thumb_drive_name = dedicated_thumb_drive_name.ToLower();
				Boolean b_add_thumb_drive = true;

				for (Int32 drive_i = 0; drive_i < s.m_drives.Count; drive_i++)
				{
					if (dedicated_thumb_drive_name == s.m_drives[drive_i].m_drive_name.ToLower())
					{
						b_add_thumb_drive = false;

						// Only inputs above zero count as recording, matching the -1 used for an
						// empty slot.
						if (0 < s.m_drives[drive_i].m_camA || 0 < s.m_drives[drive_i].m_camB)
						{
							//
							// It's the root drive OR
							// it is used as a drive for recording
							// either way thumbnails won't be on it
							//
							s.m_dedicated_thumb_drive_id = Guid.Empty;
							break;
						}

						// using an existing drive
						s.m_dedicated_thumb_drive_id = s.m_drives[drive_i].m_id;
					}
				}

				// on it's own drive for thumbnails
				if (b_add_thumb_drive)
				{
					Drive d = new Drive();

					// we know dedicated_thumb_drive_name was lowered earlier
					d.m_drive_name = dedicated_thumb_drive_name;
					d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);

					// we're not using it to record
					d.m_camA = d.m_camB = -1;

					d.m_b_mounted = true;

					s.m_dedicated_thumb_drive_id = d.m_id;
					s.m_drives.Add(d);
				}
			}

			s.Save();

			return s;
		}


		// For 1.6 SESSION FORMAT ON backups.
		public static Show New(string sessions_path, string session_name, List<ShowDrive> show_drives, List<ShowDrive> backup_drives, string dedicated_thumb_drive_name)
		{
			Show s = new Show();

			// If we're creating a new show, we'll ask for a new guid.
			s.m_id = Guid.NewGuid();

			s.m_name = session_name;


			//---------------------------------------------------------------------------------------------------------------
			//
			// Remove the root from the session path as it is found again on different drives.
			//
			//---------------------------------------------------------------------------------------------------------------

			string sessionRootPath = Path.GetPathRoot(sessions_path);

			if (null != sessionRootPath && 0 != sessionRootPath.Length)
				s.m_directory = sessions_path.Substring(sessionRootPath.Length);
			else
				s.m_directory = sessions_path;


			//
			// Check if we need to add the root drive as a recording drive.
			//
			bool bUsingRootDrive = false;

			for (int drive_i = 0; drive_i < show_drives.Count; drive_i++)
			{
				Drive d = new Drive();

				d.m_drive_name = show_drives[drive_i].m_drive_name;
				d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);
				d.m_camA = (Int32)show_drives[drive_i].m_camA;
				d.m_camB = (Int32)show_drives[drive_i].m_camB;
				d.m_b_mounted = true;

				s.m_drives.Add(d);

				if (sessionRootPath.ToLower() == show_drives[drive_i].m_drive_name.ToLower())
					bUsingRootDrive = true;
			}

			for (int drive_i = 0; drive_i < backup_drives.Count; drive_i++)
			{
				Drive d = new Drive();

				d.m_drive_name = backup_drives[drive_i].m_drive_name;
				d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);
				d.m_camA = (Int32)backup_drives[drive_i].m_camA;
				d.m_camB = (Int32)backup_drives[drive_i].m_camB;
				d.m_b_mounted = true;

				s.m_drives.Add(d);

				if (sessionRootPath.ToLower() == backup_drives[drive_i].m_drive_name.ToLower())
					bUsingRootDrive = true;
			}

			if (!bUsingRootDrive)
			{
				Drive d = new Drive();

				d.m_drive_name = sessionRootPath;
				d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);

				// we're not using it to record
				d.m_camA = d.m_camB = -1;

				d.m_b_mounted = true;

				// Always store the root drive.
				s.m_drives.Add(d);
			}

			// With backup drives the thumbnail drive name is ignored, leaving the thumbnail id
			// Guid.Empty.
			if (!String.IsNullOrEmpty(dedicated_thumb_drive_name) && 0 == backup_drives.Count)
			{
				//
				// See if we can simply use one of the recording drives because it isn't used in
				// recording.
				//
				dedicated_thumb_drive_name = dedicated_thumb_drive_name.ToLower();
				Boolean b_add_thumb_drive = true;

				for (Int32 drive_i = 0; drive_i < s.m_drives.Count; drive_i++)
				{
					if (dedicated_thumb_drive_name == s.m_drives[drive_i].m_drive_name.ToLower())
					{
						b_add_thumb_drive = false;

						if (0 < s.m_drives[drive_i].m_camA || 0 < s.m_drives[drive_i].m_camB)
						{
							//
							// It's the root drive OR
							// it is used as a drive for recording
							// either way thumbnails won't be on it
							//
							s.m_dedicated_thumb_drive_id = Guid.Empty;
							break;
						}

						// using an existing drive
						s.m_dedicated_thumb_drive_id = s.m_drives[drive_i].m_id;
					}
				}

				// on it's own drive for thumbnails
				if (b_add_thumb_drive)
				{
					Drive d = new Drive();

					// we know dedicated_thumb_drive_name was lowered earlier
					d.m_drive_name = dedicated_thumb_drive_name;
					d.m_id = GetDriveGuid(s.m_drives, d.m_drive_name);

					// we're not using it to record
					d.m_camA = d.m_camB = -1;

					d.m_b_mounted = true;

					s.m_dedicated_thumb_drive_id = d.m_id;
					s.m_drives.Add(d);
				}
			}

			s.Save();

			return s;
		}


		/// <summary>
		/// A name counts as taken if the session folder exists under the same relative path on any
		/// drive DiskManager reports, not only on the root drive that was given.
		/// </summary>
		public static bool IsUniqueName(string sessions_path, string session_name)
		{
			//---------------------------------------------------------------------------------------------------------------
			//
			// Remove the root from the session path as it is found again on different drives.
			//
			//---------------------------------------------------------------------------------------------------------------

			string sessionRootPath = Path.GetPathRoot(sessions_path);

			string sessionDirectory;

			if (null != sessionRootPath && 0 != sessionRootPath.Length)
				sessionDirectory = sessions_path.Substring(sessionRootPath.Length);
			else
				sessionDirectory = sessions_path;

			//
			// Go through all the drives, if anywhere we have a show then it isn't unique.
			//
			DiskManager dm = new DiskManager(false, 0);

			List<DriveInfo> drive_list = dm.GetDrives(false);

			for (Int32 drive_i = 0; drive_i < drive_list.Count; drive_i++)
				if (Directory.Exists(Path.Combine(Path.Combine(drive_list[drive_i].Name, sessionDirectory), session_name)))
					return false;

			return true;
		}



		/// <summary>
		/// Marks each drive mounted only when its show_data.xml carries both this session's GUID
		/// and that drive's own GUID as "this_drive". A drive not found at its stored name is
		/// searched for on every drive and renamed if found, after which all copies are rewritten.
		/// Returns true only when every drive is mounted.
		/// </summary>
		public Boolean ValidateDrives()
		{
			Boolean b_write_back = false;

			//
			// We will try all the drives until one works.
			//
			for (Int32 recorded_drive_i = 0; recorded_drive_i < m_drives.Count; recorded_drive_i++)
				m_drives[recorded_drive_i].m_b_mounted = false;

			try
			{
				DiskManager dm = new DiskManager(false, 0);

				//
				// Validate each drive is on the machine 
				//
				for (Int32 recorded_drive_i = 0; recorded_drive_i < m_drives.Count; recorded_drive_i++)
				{
					//
					// Check if it works on the original drive.
					//
					try
					{
						StreamReader sr = new StreamReader(Path.Combine(Path.Combine(Path.Combine(m_drives[recorded_drive_i].m_drive_name, m_directory), m_name), "show_data.xml"));

						XElement show_xml = XElement.Parse(sr.ReadToEnd());

						sr.Close();

						// Matching the session GUID alone is not enough, because every copy lists
						// all drives; the this_drive GUID tells which physical drive this is.
						if (new Guid((string)show_xml.Attribute("GUID")) == m_id)
						{
							XElement this_drive = show_xml.Element("this_drive");

							if (new Guid((string)this_drive.Attribute("GUID")) == m_drives[recorded_drive_i].m_id)
								m_drives[recorded_drive_i].m_b_mounted = true;

						}
					}
					catch
					{
						// No warning, this means the drive was simply not found.
					}

					//
					// Only if the drive wasn't mounted try another drive.
					//
					if (!m_drives[recorded_drive_i].m_b_mounted)
					{
						List<DriveInfo> drive_list = dm.GetDrives(false);

						for (Int32 drive_i = 0; drive_i < drive_list.Count; drive_i++)
						{
							try
							{
								StreamReader sr = new StreamReader(Path.Combine(Path.Combine(Path.Combine(drive_list[drive_i].Name, m_directory), m_name), "show_data.xml"));

								XElement show_xml = XElement.Parse(sr.ReadToEnd());

								sr.Close();

								if (new Guid((string)show_xml.Attribute("GUID")) == m_id)
								{
									XElement this_drive = show_xml.Element("this_drive");

									if (new Guid((string)this_drive.Attribute("GUID")) == m_drives[recorded_drive_i].m_id)
									{
										m_drives[recorded_drive_i].m_drive_name = drive_list[drive_i].Name;
										m_drives[recorded_drive_i].m_b_mounted = true;
										b_write_back = true;
										break;
									}
								}
							}
							catch
							{
								// No warning, this means the drive was simply not found.
							}
						}
					}
				}
			}
			catch
			{
				// continue, failure to access show drives is best saved for later.
			}

			//
			// check for drive name changes
			//
			if (b_write_back)
				Save();


			for (int drive_i = 0; drive_i < m_drives.Count; drive_i++)
				if (!m_drives[drive_i].m_b_mounted)
					return false;

			return true;
		}

		/// <summary>
		/// Writes one copy per drive that differs only in which entry is "this_drive". A drive that
		/// fails to write is skipped without error, so copies can fall out of step.
		/// </summary>
		public void Save()
		{
			for (int i = 0; i < m_drives.Count; i++)
			{
				XElement show_xml = new XElement("show_data");
				if (m_IsDebug)
					show_xml.SetAttributeValue("IsDebug", m_IsDebug);

				show_xml.SetAttributeValue("GUID", m_id);

				show_xml.SetAttributeValue("recording_filename_format", m_recorded_filename_format);

				if (m_dedicated_thumb_drive_id != Guid.Empty)
					show_xml.SetAttributeValue("dedicated_thumb_drive", m_dedicated_thumb_drive_id);

				for (int j = 0; j < m_drives.Count; j++)
				{
					XElement drive = (i == j) ? new XElement("this_drive") : new XElement("drive");

					drive.SetAttributeValue("GUID", m_drives[j].m_id);
					drive.SetAttributeValue("drive_name", m_drives[j].m_drive_name);

					// Empty slots (-1) and zero are not written, so Load sees them as -1 again.
					if (0 < m_drives[j].m_camA)
					{
						XElement camera_a = new XElement("recording");

						camera_a.SetAttributeValue("input", m_drives[j].m_camA);
						drive.Add(camera_a);
					}
					if (0 < m_drives[j].m_camB)
					{
						XElement camera_b = new XElement("recording");

						camera_b.SetAttributeValue("input", m_drives[j].m_camB);
						drive.Add(camera_b);
					}

					show_xml.Add(drive);
				}

				try
				{
					// Ensure the directory is present.
					String path = Path.Combine(Path.Combine(m_drives[i].m_drive_name, m_directory), m_name);
					Directory.CreateDirectory(path);

					String show_full_path = Path.Combine(path, "show_data.xml");

					XmlWriterSettings s = new XmlWriterSettings();
					s.OmitXmlDeclaration = true;

					using (XmlWriter wr = XmlWriter.Create(show_full_path, s))
					{
						show_xml.Save(wr);
					}
				}
				catch
				{
					// continue.
					// If one drive is failing, we shouldn't stop trying to save the show state.
				}
			}
		}

		/// <summary>
		/// Replaces the drive list with the one from the UI, keeping GUIDs for drives whose names
		/// match. Known drives that are not in the new list are kept as non-recording drives, so
		/// drives that are not mounted are never removed.
		/// </summary>
		public void ReconfigureShowDrives(List<ShowDrive> show_drives, string dedicated_thumb_drive_name)
		{
			List<Drive> tempDrives = new List<Drive>();

			for (int drive_i = 0; drive_i < show_drives.Count; drive_i++)
			{
				Drive d = new Drive();

				d.m_drive_name = show_drives[drive_i].m_drive_name;
				d.m_id = GetDriveGuid(tempDrives, d.m_drive_name);
				d.m_camA = (Int32)show_drives[drive_i].m_camA;
				d.m_camB = (Int32)show_drives[drive_i].m_camB;
				d.m_b_mounted = true;

				tempDrives.Add(d);
			}

			//
			// This stops unmounted drives ever being removed
			//
			List<Drive> secondaryDrives = new List<Drive>();

			for (int existing_i = 0; existing_i < m_drives.Count; existing_i++)
			{
				Boolean bCopyExistingDrive = true;

				for (int new_i = 0; new_i < tempDrives.Count; new_i++)
				{
					if (m_drives[existing_i].m_drive_name.ToLower() == tempDrives[new_i].m_drive_name.ToLower())
					{
						//
						// The new data might contain a drive which is already known to us:
						// in which case copy its guid over so it we don't think it's a new 
						// drive,.
						//
						tempDrives[new_i].m_id = m_drives[existing_i].m_id;
						bCopyExistingDrive = false;
					}
				}

				if (bCopyExistingDrive)
				{
					//
					// Even if it isn't a secondary drive for recording, we assume it is going to be used to store thumbnails
					// and keep the guid.
					//
					m_drives[existing_i].m_camA = -1;
					m_drives[existing_i].m_camB = -1;
					secondaryDrives.Add(m_drives[existing_i]);
				}
			}


			//
			// Merge the secondary drive list into the list from the UI
			//
			foreach (Drive d in secondaryDrives)
				tempDrives.Add(d);

			m_drives = tempDrives;

			// Cleared first so that an empty name leaves no thumbnail drive.
			m_dedicated_thumb_drive_id = Guid.Empty;

			if (!String.IsNullOrEmpty(dedicated_thumb_drive_name))
			{
				//
				// See if we can simply use one of the recording drives because it isn't used in
				// recording.
				//
				dedicated_thumb_drive_name = dedicated_thumb_drive_name.ToLower();
				Boolean b_add_thumb_drive = true;

				for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
				{
					if (dedicated_thumb_drive_name == m_drives[drive_i].m_drive_name.ToLower())
					{
						b_add_thumb_drive = false;

						if (0 < m_drives[drive_i].m_camA || 0 < m_drives[drive_i].m_camB)
						{
							//
							// It's the root drive OR
							// it is used as a drive for recording
							// either way thumbnails won't be on it
							//
							m_dedicated_thumb_drive_id = Guid.Empty;
							break;
						}

						// using an existing drive
						m_dedicated_thumb_drive_id = m_drives[drive_i].m_id;
					}
				}

				// on it's own drive for thumbnails
				if (b_add_thumb_drive)
				{
					Drive d = new Drive();

					d.m_drive_name = dedicated_thumb_drive_name;
					d.m_id = GetDriveGuid(m_drives, d.m_drive_name);

					// we're not using it to record
					d.m_camA = d.m_camB = -1;

					d.m_b_mounted = true;

					m_dedicated_thumb_drive_id = d.m_id;
					m_drives.Add(d);
				}
			}
		}

		public Guid GUID
		{
			get
			{
				return m_id;
			}
		}

		public String Name
		{
			get
			{
				return m_name;
			}
		}

		public Int32 DriveCount
		{
			get
			{
				return m_drives.Count;
			}
		}

		public String RecordedFilenameFormat
		{
			get
			{
				return m_recorded_filename_format;
			}
		}

		public Boolean IsDebug
		{
			get
			{
				return m_IsDebug;
			}
		}

		public Boolean IsDriveMounted(Int32 drive_no)
		{
			return m_drives[drive_no].m_b_mounted;
		}

		public Boolean IsInputOfInterest(Int32 input_no)
		{
			for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
				if (input_no == m_drives[drive_i].m_camA ||
					input_no == m_drives[drive_i].m_camB)
					return true;

			return false;
		}

		public Boolean IsDriveRecordingInputNo(Int32 drive_no, Int32 input_no)
		{
			if (!m_drives[drive_no].m_b_mounted)
				return false;

			return input_no == m_drives[drive_no].m_camA || input_no == m_drives[drive_no].m_camB;
		}

		public string GetSessionPathOnDrive(Int32 drive_no)
		{
			return Path.Combine(Path.Combine(m_drives[drive_no].m_drive_name, m_directory), m_name);
		}

		/// <summary>
		/// Returns an empty string when there is no thumbnail drive, when it records a camera, when
		/// it is required to be mounted but is not, or when the NDI recorder is in use.
		/// </summary>
		public String GetDedicatedThumbnailDrive(Boolean mountedOnly, Boolean usingNDIRecorder)
		{
			String path = "";

			if (m_dedicated_thumb_drive_id != Guid.Empty)
			{
				foreach (Drive drive in m_drives)
				{
					if (drive.m_id == m_dedicated_thumb_drive_id)
					{
						if (0 < drive.m_camA || 0 < drive.m_camB)
						{
							path = "";
							break;
						}

						if (mountedOnly && !drive.m_b_mounted)
						{
							//
							// Don't submit the relevant drive for editing thumbnails because it isn't mounted.
							//
						}
						else
						{
							path = usingNDIRecorder ? "" : drive.m_drive_name;
						}
					}
				}
			}

			return path;
		}

		public List<ShowDrive> GetShowDrives(Boolean mountedOnly)
		{
			List<ShowDrive> show_drives = new List<ShowDrive>();
			ShowDrive new_show_drive;

			foreach (Drive drive in m_drives)
			{
				if (mountedOnly && !drive.m_b_mounted)
				{
					//
					// Don't submit the relevant drive because it isn't mounted.
					//
				}
				else
				{
					new_show_drive = new ShowDrive();

					new_show_drive.m_drive_name = drive.m_drive_name;
					new_show_drive.m_camA = drive.m_camA;
					new_show_drive.m_camB = drive.m_camB;

					show_drives.Add(new_show_drive);
				}
			}
			return show_drives;
		}

		public List<Int32> GetRecordedInputs()
		{
			List<Int32> inputs = new List<Int32>();

			for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
			{
				if (0 < m_drives[drive_i].m_camA)
					if (false == inputs.Exists((n) => n == m_drives[drive_i].m_camA))
						inputs.Add(m_drives[drive_i].m_camA);

				if (0 < m_drives[drive_i].m_camB)
					if (false == inputs.Exists((n) => n == m_drives[drive_i].m_camB))
						inputs.Add(m_drives[drive_i].m_camB);
			}

			inputs.Sort();

			return inputs;
		}

		/// <summary>
		/// Revalidates first, which may rewrite show_data.xml if a drive letter changed. With
		/// b_recording_drive, non-recording drives are skipped unless they are the thumbnail drive.
		/// </summary>
		public List<string> GetMountedDrives(bool b_recording_drive)
		{
			ValidateDrives();

			List<string> mounted_drives = new List<string>();

			for (int drive_i = 0; drive_i < m_drives.Count; drive_i++)
			{
				if (m_drives[drive_i].m_b_mounted)
				{
					if (b_recording_drive)
						if (0 >= m_drives[drive_i].m_camA && 0 >= m_drives[drive_i].m_camB && m_dedicated_thumb_drive_id != m_drives[drive_i].m_id)
							continue;

					mounted_drives.Add(m_drives[drive_i].m_drive_name);
				}
			}

			return mounted_drives;
		}

		/// <summary>
		/// Lists each input whose recording drives are all unmounted; an input is not listed while
		/// any drive recording it is still mounted.
		/// </summary>
		public List<Int32> GetRecordedInputsMissingDrives()
		{
			ValidateDrives();

			List<Int32> missing_inputs = new List<Int32>();

			for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
			{
				if (!m_drives[drive_i].m_b_mounted)
				{
					//
					// For the recorded inputs
					//
					if (0 < m_drives[drive_i].m_camA)
					{
						Int32 cam = m_drives[drive_i].m_camA;

						//
						// because we don't have multiple drives mounted, we
						// must have already marked this input as missing
						//
						if (false == missing_inputs.Exists((n) => n == cam))
						{
							//
							// Now we have to search all drives that are mounted for this entry
							// we don't want to break because that would mean we aren't still valid
							// we want to make sure we can't record from that camera anywhere
							//
							Boolean b_found = false;

							for (Int32 spare_drive_i = 0; spare_drive_i < m_drives.Count && false == b_found; spare_drive_i++)
							{
								b_found = m_drives[spare_drive_i].m_b_mounted &&
											(cam == m_drives[spare_drive_i].m_camA || cam == m_drives[spare_drive_i].m_camB);
							}

							if (false == b_found)
								missing_inputs.Add(cam);
						}
					}

					//
					// For the recorded inputs
					//
					if (0 < m_drives[drive_i].m_camB)
					{
						Int32 cam = m_drives[drive_i].m_camB;

						//
						// because we don't have multiple drives mounted, we
						// must have already marked this input as missing
						//
						if (false == missing_inputs.Exists((n) => n == cam))
						{
							//
							// Now we have to search all drives that are mounted for this entry
							// we don't want to break because that would mean we aren't still valid
							// we want to make sure we can't record from that camera anywhere
							//
							Boolean b_found = false;

							for (Int32 spare_drive_i = 0; spare_drive_i < m_drives.Count && false == b_found; spare_drive_i++)
							{
								b_found = m_drives[spare_drive_i].m_b_mounted &&
											(cam == m_drives[spare_drive_i].m_camA || cam == m_drives[spare_drive_i].m_camB);
							}

							if (false == b_found)
								missing_inputs.Add(cam);
						}
					}
				}
			}

			return missing_inputs;
		}

		/// <summary>
		/// Uses the first mounted drive that records the camera; returns null if there is none.
		/// Example: with the default format, camera 3 track 1 gives
		/// Zennonia_ReplayX_Stream3_Track1.mov.
		/// </summary>
		public string ToNativePath(Int32 camera_no, Int32 track_no)
		{
			for (Int32 drive_i = 0; drive_i < DriveCount; drive_i++)
			{
				if (IsDriveRecordingInputNo(drive_i, camera_no))
				{
					// it is likely we won't have a rooted path on the drive otherwise
					String directory = GetSessionPathOnDrive(drive_i);

					String filename = String.Format(m_recorded_filename_format, camera_no, track_no);

					return Path.Combine(directory, filename);
				}
			}

			return null;
		}

		private List<Drive> m_drives = new List<Drive>();
		private Guid m_dedicated_thumb_drive_id = Guid.Empty;
		/// <summary>
		/// Load replaces this with the .mpg default whenever the file has no format attribute, so
		/// only sessions made by New keep .mov.
		/// </summary>
		private String m_recorded_filename_format = "Zennonia_ReplayX_Stream{0}_Track{1}.mov";

		//
		// This stores a list of media directories that we
		// want to store before falling back on drive letters
		//
		// THIS CAN CHANGE AND HAS ALTERED SINCE 16.1.2 the path is no longer serialized, it takes
		// on default directories and is then saved into the session state afterwards.
		//
		private List<String> m_media_directories = new List<string>();

		/// <summary>
		/// Decode session files that have been referencing new streaming
		/// style resources into local and addressible media.
		/// </summary>
		public string ToNativePath(string path, out bool b_not_found)
		{
			b_not_found = false;

			// The "?guid?rest" form: a '?' then 36 GUID characters, another '?', then the path
			// relative to the drive root. The drive is resolved by GUID, and b_not_found is set
			// when it is unknown or unmounted.
			if (path.StartsWith("?"))
			{
				int cGuidLength = Guid.Empty.ToString().Length;

				string driveguid_as_string = path.Substring(1, cGuidLength);

				// Converts the string to a Guid object.
				Guid new_drive_guid = new Guid(driveguid_as_string);

				// Match it to one of our existing drives marked as the current driveguids
				for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
				{
					if (new_drive_guid == m_drives[drive_i].m_id)
					{
						b_not_found = !m_drives[drive_i].m_b_mounted;

						// strip off the guid from the serialized path
						String userPath = path.Substring(1 + cGuidLength + 1);

						userPath = Path.Combine(m_drives[drive_i].m_drive_name, userPath);

						return userPath;
					}
				}

				b_not_found = true;
			}
			else if (path.StartsWith("*"))
			{
				// The "*n*rest" form holds a single digit, so only media directories 0 to 9 can be
				// addressed; Substring(3) skips "*n*".
				int folder_no = path[1] - '0';

				if (folder_no >= 0 && folder_no < m_media_directories.Count)
				{
					string outputPath = path.Substring(3);

					outputPath = Path.Combine(m_media_directories[folder_no], outputPath);

					return outputPath;
				}

				b_not_found = true;

				// couldn't find the reference to a custom media directory
			}
			else
			{
				//
				// The path doesn't need decoding remaps so it is returned unchanged.
				//
			}

			//
			// Returned the unchanged path
			// Possibly _ORIGIONAL PATH contained no Guids
			// Possible non-existant file because no drive letters
			//
			return path;
		}

		public string ToNativePath(string path)
		{
			bool b_ignore;
			return ToNativePath(path, out b_ignore);
		}

		//
		// Serialize a path to be dependant on a shows media directory or shows drive entry.
		//
		public string ToSerializePath(string path)
		{
			//
			// Check the path hasn't already been serialized: if it has return it unchanged
			//
			if (path.StartsWith("?") || path.StartsWith("*"))
				return path;

			// Lower-casing the whole path makes the result case-folded even when it is returned
			// unchanged.
			path = Path.GetFullPath(path).ToLower();

			//
			// Check that path if part of our media directories, in which case we store
			// it is a directory entry and filename.
			//
			for (int media_dir = 0; media_dir < m_media_directories.Count; media_dir++)
			{
				// A longer path may share a prefix with an earlier entry, so the first match wins.
				if (path.StartsWith(m_media_directories[media_dir]))
				{
					//
					// The path starts with *media dir* so becomes *unique code*shortpath.
					string shortPath = path.Substring(m_media_directories[media_dir].Length);

					// save with a non-hex character either end;
					shortPath = string.Format("*{0}*{1}", media_dir, shortPath);

					return shortPath;
				}
			}

			//
			// If is has a drive letter then serialize that out
			//
			String driveRoot = Path.GetPathRoot(path);

			// can they be invalid characters (bad drive letters or no drive letters)
			driveRoot = driveRoot.ToLower();

			for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
			{
				if (driveRoot == m_drives[drive_i].m_drive_name.ToLower())
				{
					//
					// cut off the drive letter
					//
					String relativePath = path.Substring(driveRoot.Length);

					// prepend a relative path for dealing with different drive letters in future
					relativePath = string.Format("?{0}?{1}", m_drives[drive_i].m_id, relativePath);
					return relativePath;
				}
			}

			//
			// The file is somewhere else, leave the path unaltered.
			//
			return path;
		}

		/// <summary>
		/// Save an XML blob to all formatted drives.
		/// </summary>
		public bool SaveState(string entity, XElement xml_state)
		{
			// Writes only into session folders that already exist and returns true when at least
			// one copy was written; otherwise false is left for callers to report.
			bool b_saved = false;
			for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
			{
				string path = GetSessionPathOnDrive(drive_i);

				// do we have permission to save: can we find the directory
				if (Directory.Exists(path))
				{
					string filename = Path.Combine(path, entity);
					try
					{
						XmlWriterSettings s = new XmlWriterSettings();

						s.OmitXmlDeclaration = true;

						using (XmlWriter xw = XmlWriter.Create(filename, s))
						{
							xml_state.Save(xw);
						}

						b_saved = true;
					}
					catch
					{
						// Failure to save will be handled by higher layer.  It makes more sense to show
						// the user a message box at that point.
					}
				}
			}

			return b_saved;
		}


		public XElement LoadState(string entity)
		{
			XElement xml_state = null;

			// The first drive whose copy parses wins, and null means no drive had a readable copy.
			for (Int32 drive_i = 0; null == xml_state && drive_i < m_drives.Count; drive_i++)
			{
				string path = Path.Combine(m_drives[drive_i].m_drive_name, m_directory);
				path = Path.Combine(path, m_name);
				path = Path.Combine(path, entity);
				try
				{
					StreamReader sr = new StreamReader(path);

					XElement x = XElement.Parse(sr.ReadToEnd());

					sr.Close();

					xml_state = x;
				}
				catch
				{
					// continue to the next drive
					// If this file cannot be loaded at this point, we are happy
					// to assume that the file cannot be found on any drive and generate
					// a null entity.
					//
					// This method is called from code that has already verified at least
					// one drive out of all the drives for the show is mounted.
					//
					// Therefore it is OK to have this catch without alerting the user.
				}
			}

			return xml_state;
		}

		public void RemoveState(string entity)
		{
			for (Int32 drive_i = 0; drive_i < m_drives.Count; drive_i++)
			{
				string path = Path.Combine(m_drives[drive_i].m_drive_name, m_directory);
				path = Path.Combine(path, m_name);
				path = Path.Combine(path, entity);

				try
				{
					// Deleting a missing file does not throw, and any other failure is ignored, so
					// some copies may remain.
					File.Delete(path);
				}
				catch
				{
				}
			}
		}
	}
}
