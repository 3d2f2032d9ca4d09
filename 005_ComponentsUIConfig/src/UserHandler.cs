/*
 * Keeps one process-wide set of per-user settings as an XML tree with a user root element, and
 * stores it in a file named after the Windows user. One of the InitUserHandler overloads must run
 * first. It picks a directory (from the product name, then the registration category, else a
 * default), creates or repairs the file and loads it. Until then the getters return empty strings
 * or null, and SaveUser does nothing. Edits stay in memory until a save flag, SaveUser or
 * TriggerSaveForExit writes them through a temp file. The static lock guards creation of the
 * single instance as well as loading and saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using System.IO;
using FrameWork.Versions.CLR;
using FrameWork.Versions.Base.CLR;

namespace Components.UI.Config
{
    public class UserHandler
    {
        /// <summary>
        /// Uses double-checked locking. The outer null test avoids taking the lock once the
        /// instance exists. The inner test stops two threads that both saw null from each creating
        /// an instance.
        /// </summary>
        public static UserHandler GetUserHandler()
        {
            if (UserHandler.m_UserHandlerSingleton == null)
            {
                lock (UserHandler.m_UserHandlerLock)
                {
                    if (UserHandler.m_UserHandlerSingleton == null)
                    {
                        UserHandler.m_UserHandlerSingleton = new UserHandler();
                    }
                }
            }
            return UserHandler.m_UserHandlerSingleton;
        }

        #region singleton support

        public static UserHandler m_UserHandlerSingleton = null;    //cohesion don't touch .Instance
        /// <summary>
        /// Serializes more than creation of the single instance: HandleInit's load and SaveUser's
        /// temp-file write also take it, so they never overlap.
        /// </summary>
        public static object m_UserHandlerLock = new object();          //cohesion

        // This is an event which gets called when Application SaveForExit gets in to save state. Register to this
        // event if you need to save state when app quits.
        public event EventHandler SaveForExit;

        /// <summary>
        /// Handlers run before SaveUser, so anything they write into the user data is part of the
        /// saved file.
        /// </summary>
        public void TriggerSaveForExit()
        {
            if (this.SaveForExit != null)
            {
                SaveForExit(this, System.EventArgs.Empty);
            }
            SaveUser();
        }

        /// <summary>
        /// Drops the loaded tree and suppresses the finalizer, which would only clear the same
        /// field again.
        /// </summary>
        public void Dispose()
        {
            m_UserData = null;
            GC.SuppressFinalize(this);
        }

        ~UserHandler()
        {
            m_UserData = null;
        }
        #endregion
        #region constants

        /// <summary>
        /// Matched against the start of the lower-cased product name, and the first matching key in
        /// the dictionary's enumeration order wins; e.g. a name beginning "vmc1" maps to VMC1.
        /// </summary>
        public readonly Dictionary<string, string> ProductPrefixDirectoryLookup = new Dictionary<string, string>()
        {
            {"ndixd", "NdiConnect"},
            {"ndiiso", "IsoCorder"},
            {"xd", "TCXD"},
            {"3pxd", "3Play"},
            {"3p1", "3Play"},
            {"3p2", "3Play"},
            {"3p3", "3Play"},
            {"3p4", "3Play"},
            {"3p8", "3Play"},
            {"3p_vivid", "3Play"},
            {"3playpro", "3Play"},
            {"rcxd", "RCXD"},
            {"vs", "TalkShow"},
            {"vmc1", "VMC1"},
            {"nc1", "NC1IO"},
            {"nc2", "NC2IO"},
            {"selroto_sdi","Selroto_SDI_IO"},
            {"selroto_2110","Selroto_2110_IO"},
            {"selroto_connect_tetra","Selroto_Connect_Tetra"},
            {"tc1", "TC1"},
            {"hlc100", "HLC100"},
        };

        /// <summary>
        /// Consulted only when no prefix matched. PCAT_TCXD and PCAT_IPSR share the TCXD directory,
        /// and categories not listed fall through to DefaultDirectoryName.
        /// </summary>
        public readonly Dictionary<ProductCategory, string> ProductCategoryDirectoryLookup = new Dictionary<ProductCategory, string>()
        {
            {ProductCategory.PCAT_NDIIO, "NdiConnect"},
            {ProductCategory.PCAT_ISO, "IsoCorder"},
            {ProductCategory.PCAT_TCXD, "TCXD"},
            {ProductCategory.PCAT_MDS, "MDS1"},
            {ProductCategory.PCAT_HLC, "HLC"},
            {ProductCategory.PCAT_IPSR, "TCXD"},
            {ProductCategory.PCAT_3Play, "3Play"},
            {ProductCategory.PCAT_VSE, "VSE"},
            {ProductCategory.PCAT_TALKSHOW, "TalkShow"},
        };
        public readonly string DefaultDirectoryName = "Common";

        #endregion

        #region data members

        /// <summary>
        /// Null before HandleInit succeeds, after Dispose, or when both load attempts fail; the
        /// getters test for this.
        /// </summary>
        private XElement m_UserData = null;
        private string m_UserName = "";
        private string m_DirName =  "";
        /// <summary>
        /// Empty until HandleInit runs; SaveUser and LoadUserFromDisk use that to skip work on an
        /// uninitialized handler.
        /// </summary>
        private string m_FileName = "";

        #endregion

        #region constructor

        public UserHandler()
        {
        }


        #endregion

        #region public methods

        /// <summary>
        /// XLinq's SetAttributeValue removes the attribute when attrValue is null.
        /// </summary>
        public void SetAttribute(string attrName, string attrValue, bool save = false)
        {
            m_UserData.SetAttributeValue(attrName, attrValue);
            if (save)
            {
                SaveUser();
            }
        }

        /// <summary>
        /// DescendantsAndSelf includes the root, so a childTagName of "user" targets the root
        /// itself. Otherwise the first matching element at any depth is updated, and when none
        /// exists a new child is appended directly under the root.
        /// </summary>
        public void SetAttribute(string attrName, string attrValue, string childTagName, bool save = false)
        {
            var childElements = m_UserData.DescendantsAndSelf(childTagName);
            if (childElements != null && childElements.Count() > 0)
            {
                childElements.First().SetAttributeValue(attrName, attrValue);
            }
            else
            {
                XElement user = new XElement(childTagName);
                user.SetAttributeValue(attrName, attrValue);
                m_UserData.Add(user);
            }

            if (save)
            {
                SaveUser();
            }
        }

        /// <summary>
        /// Returns "" both before initialization and when the attribute is absent, so callers
        /// cannot tell the two apart.
        /// </summary>
        public string GetAttribute(string attrName)
        {
            var ret = m_UserData?.Attribute(attrName);
            return ret != null ? ret.Value : "";
        }

        /// <summary>
        /// Reads from the first element with that tag in document order, at any depth and including
        /// the root. This is the same element the three-argument SetAttribute writes to.
        /// </summary>
        public string GetAttribute(string attrName, string childTagName)
        {
            if (m_UserData == null)
            {
                return ""; // behaviour is to return empty string or null with no error when user didn't login yet
            }

            var childElements = this.m_UserData.DescendantsAndSelf(childTagName);
            if (childElements != null && childElements.Count() > 0 && childElements.First().Attribute(attrName) != null)
            {
                return childElements.First().Attribute(attrName).Value;
            }

            return "";
        }

        /// <summary>
        /// Matches by local name: existing direct children of the root with that name are removed
        /// before newElement is appended at the end. When no user data is loaded it does nothing,
        /// even with save set.
        /// </summary>
        public void SetXmlElement(XElement newElement, bool save = false)
        {
            var elementName = newElement.Name.LocalName;
            if (m_UserData != null)
            {
                var remElements = m_UserData.Elements(elementName);
                foreach (XElement remElement in remElements)
                {
                    remElement.Remove();
                }
                m_UserData.Add(newElement);
                if (save)
                {
                    SaveUser();
                }
            }
        }

        /// <summary>
        /// Looks only at direct children of the root, unlike the tag-based GetAttribute, which
        /// searches every depth.
        /// </summary>
        public XElement GetXmlElement(string elementName)
        {
            if (m_UserData == null || m_UserData.Elements(elementName).Count() == 0)
            {
                return null; // behaviour is to return empty string or null with no error
            }
            return m_UserData.Elements(elementName).First();
        }

        /// <summary>
        /// Returns the directory actually in use, which may be the fallback that HandleInit chose
        /// under the application base directory.
        /// </summary>
        public string GetDirectory()
        {
            return m_DirName;
        }


        #region user data file load/save methods


        /// <summary>
        /// Keeps the first non-empty result of three steps: a prefix match on the product name,
        /// then the registration object's category, then DefaultDirectoryName. The result is
        /// therefore never null or empty.
        /// </summary>
        private string GetProductDirectoryName()
        {
            // Aspect 1: Hard coded criteria based solely on product name
            string productDirectoryName = null;

            if (!String.IsNullOrEmpty(FrameWork.Versions.CLR.Access.ProductName()))
            {
                string productName = FrameWork.Versions.CLR.Access.ProductName().ToLower();

                foreach (string prefix in ProductPrefixDirectoryLookup.Keys)
                {
                    if (productName.ToLower().StartsWith(prefix))
                    {
                        productDirectoryName = ProductPrefixDirectoryLookup[prefix];
                        break;
                    }
                }
            }

            // Aspect 2: Look up our product directory name from the product category, which is in turn obtained from the registration file
            if (String.IsNullOrEmpty(productDirectoryName) && FrameWork.Versions.Base.CLR.Registration.GetRegistrationObject() != null)
            {
                FrameWork.Versions.Base.CLR.ProductCategory productCategory = FrameWork.Versions.Base.CLR.Registration.GetRegistrationObject().ProductCategory();
                if (ProductCategoryDirectoryLookup.ContainsKey(productCategory))
                {
                    productDirectoryName = ProductCategoryDirectoryLookup[productCategory];
                }
            }

            // Aspect 3: Default to a generic product directory
            if (String.IsNullOrEmpty(productDirectoryName))
            {
                productDirectoryName = DefaultDirectoryName;
            }

            return productDirectoryName;
        }


        /// <summary>
        /// Builds the path &lt;LocalApplicationData&gt;\&lt;product dir&gt;\, e.g.
        /// &lt;LocalApplicationData&gt;\TCXD\ when the product resolves to TCXD.
        /// </summary>
        public void InitUserHandler()
        {
            string usersDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)
                                        + @"\" + GetProductDirectoryName() + @"\";

            HandleInit(usersDirectory);
        }


        /// <summary>
        /// sessionsDirectory is joined to sessionName with no separator, so it must end in a
        /// backslash; e.g. "D:\Sessions\" and "A" give "D:\Sessions\A\TCXD\".
        /// </summary>
        public void InitUserHandler(string sessionsDirectory, string sessionName)
        {
            string usersDirectory = sessionsDirectory + sessionName + @"\" + GetProductDirectoryName() + @"\";

            HandleInit(usersDirectory);
        }
    
        /// <summary>
        /// The path is used as given and later joined directly to the user name, so it must end in
        /// a backslash.
        /// </summary>
        public void InitUserHandler(string usersDirectory)
        {
            HandleInit(usersDirectory);
        }
    
        private void HandleInit(string usersDirectory)
        {
            m_UserName = Environment.GetEnvironmentVariable("username");
            m_DirName = usersDirectory;

            // If creation fails, the fallback is the application base directory plus the user
            // name. The loop below creates that directory before writing into it.
            try
            {
                Directory.CreateDirectory(usersDirectory);
            }
            catch
            {
                m_DirName = AppDomain.CurrentDomain.BaseDirectory + m_UserName + @"\";
            }

            // Also falls back when creation raised no error but the directory still is not there.
            if (!Directory.Exists(usersDirectory))
            {
                m_DirName = AppDomain.CurrentDomain.BaseDirectory + m_UserName + @"\";
            }

            // Names the file after the Windows user plus a product-type extension; e.g. user "op"
            // on a non-HLC product gives <dir>op.TCUser.
            m_FileName = m_DirName + m_UserName;

            if (Access.ProductType() == ProductType.PTYPE_HLC)
            {
                m_FileName += ".HLCUser";
            }
            else
            {
                m_FileName += ".TCUser";
            }
           
            // Holding the shared lock keeps SaveUser from writing while the file is deleted,
            // recreated or read.
            lock (m_UserHandlerLock)
            {
                this.m_UserData = null;

                int attemptCount = 0;
                // Makes at most two passes. A missing file is created with a bare user root. An
                // unreadable file, or one whose root is not user, is deleted so the next pass
                // recreates it. If both passes fail, m_UserData stays null.
                while (this.m_UserData == null && attemptCount < 2) // two attempts per InitUserHandler()
                {
                    if (!File.Exists(this.m_FileName))
                    {
                        // Writing a temp file and copying it over means the target path only
                        // receives a complete document.
                        string tempFileName = m_FileName + ".temp";

                        Directory.CreateDirectory(m_DirName);
                        XElement user = new XElement("user");
                        user.SetAttributeValue("name", m_UserName);
                        user.Save(tempFileName);
                        File.Copy(tempFileName, m_FileName, true);
                        File.Delete(tempFileName);
                    }

                    LoadUserFromDisk();

                    // Also rejects files that parse but have a different root element.
                    if (this.m_UserData == null || this.m_UserData.Name.LocalName.CompareTo("user") != 0)
                    {
                        File.Delete(m_FileName);
                        this.m_UserData = null;
                        attemptCount++;
                    }
                }
            }
        }


        /// <summary>
        /// A missing or malformed file leaves m_UserData null instead of throwing. Nothing is read
        /// before a file name is set.
        /// </summary>
        public void LoadUserFromDisk()
        {
            if (!String.IsNullOrEmpty(m_FileName))
            {
                try
                {
                    this.m_UserData = XElement.Load(m_FileName); ;
                }
                catch { this.m_UserData = null; }
            }
        }


        /// <summary>
        /// Skips saving until HandleInit has set a file name. The document is written to a temp
        /// file first, so a failure while serializing leaves the existing file untouched.
        /// </summary>
        public void SaveUser()
        {
            if (m_FileName.Length > 1)
            {
                lock (m_UserHandlerLock)
                {
                    string tempFileName = m_FileName + ".temp";
                    m_UserData.Save(tempFileName);
                    File.Copy(tempFileName, m_FileName, true);
                    File.Delete(tempFileName);
                }
            }
        }





        #endregion
        #endregion



    }
}
