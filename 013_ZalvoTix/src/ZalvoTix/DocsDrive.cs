/*
 * Reads cloud metadata for files in a Desktop Connector drive: hub and project ids, local and
 * cloud modified times, and the item id. Each lookup first checks the path with IsFileInDrives. It
 * then opens a wrapper from getDesktopConnectorWrapper and disposes of it when the lookup ends.
 * Every exception is swallowed, so callers get an empty string or null instead of an error.
 * Property definitions are fetched through a separate wrapper and cached after the first
 * successful fetch.
 */
using Autodesk.DesktopConnector.API;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalvoTix
{
    public class DocsDrive : DesktopConnectorDrive
    {
        /// <summary>
        /// Null until a fetch through PropertyDefinitions succeeds; after a failure it stays null,
        /// so the next read tries again.
        /// </summary>
        private List<PropertyDefinition> _propertyDefs = null;

        public DocsDrive()
            : base(() => new DesktopConnectorApiWrapper())
        {
            // The parameterless and delegate constructors set the type to BIM360; the Drive
            // overload does not set it here.
            DriveType = DriveType.BIM360;
        }

        public DocsDrive(Drive drive)
            : base(drive)
        {
        }

        public DocsDrive(DesktopConnectorWrapperDelegate wrapperDelegate)
            : base(wrapperDelegate)
        {
            DriveType = DriveType.BIM360;
        }

        protected List<PropertyDefinition> PropertyDefinitions
        {
            get
            {
                if (_propertyDefs == null)
                {

                    // Uses its own new wrapper rather than getDesktopConnectorWrapper, so its
                    // per-instance caches start empty and the drive list is fetched again.
                    using (DesktopConnectorApiWrapper wrapper = new DesktopConnectorApiWrapper())
                    {
                        try
                        {
                            // Returns null when no drive of this type is found, which leaves the
                            // cache unset.
                            _propertyDefs = wrapper.GetPropertyDefinitions(DriveType);
                        }
                        catch (Exception)
                        {
                            // if we cannot find the property definitions, we cannot use cloud properties either
                        }
                    }
                }

                return _propertyDefs;
            }
        }

        public string GetHubId(string filePath)
        {
            // Empty, not null, when the file is outside the drives or the lookup fails.
            return GetPropertyValue<string>(filePath, "ForgeHubId") ?? string.Empty;
        }

        public string GetProjectId(string filePath)
        {
            return GetPropertyValue<string>(filePath, "ForgeProjectId") ?? string.Empty;
        }

        public DateTime? GetLastModifiedTime(string filePath)
        {
            var fileItem = GetFileItemByPath(filePath);
            if (fileItem == null || fileItem.Item == null)
            {
                return null;
            }
            return fileItem.Item.LastModifiedDate;
        }

        public DateTime? GetCloudLastModifiedTime(string filePath)
        {
            var result = GetPropertyValue<DateTime>(filePath, "CloudLastModifiedAt");
            // A missing or failed property comes back as default(DateTime); that value,
            // DateTime.MinValue, is reported as null.
            if (result == default(DateTime))
            {
                return null;
            }
            return result;

        }

        protected T GetPropertyValue<T>(string filePath, string propertyName)
        {
            if (!IsFileInDrives(filePath))
            {
                return default(T);
            }

            var result = default(T);
            using (var wrapper = getDesktopConnectorWrapper())
            {
                try
                {
                    var fileItem = GetFileItemByPath(wrapper, filePath);
                    if (fileItem == null)
                    {
                        throw new InvalidPathException();
                    }

                    var path = string.Empty;
                    // For an existing file the walk starts at its folder; otherwise the path
                    // itself is the start.
                    if (File.Exists(filePath))
                    {
                        path = Path.GetDirectoryName(filePath);
                    }
                    else
                    {
                        path = filePath;
                    }
                    // Looks up the parent of path and, while that item is not on the server, moves
                    // one level up and looks again; for example, from C:\D\P\A the first check is
                    // C:\D\P, then C:\D, and so on.
                    var parentItem = GetFileItemByPath(wrapper, Path.GetDirectoryName(path));
                    while (!parentItem.IsOnServer)
                    {
                        path = new DirectoryInfo(path).Parent.FullName;
                        parentItem = GetFileItemByPath(wrapper, Path.GetDirectoryName(path));
                    }

                    // Requests one property of one item, passing the name as the definition id,
                    // and keeps only the first value.
                    var propertyValue = wrapper.GetProperties(new[] { fileItem.Item.Id }, new[] { propertyName })
                                               .FirstOrDefault();

                    // If the stored value is not a T, the cast throws; that failure, like a null
                    // lookup or a walk past the root, is caught below, and default(T) is returned.
                    return propertyValue != null ? (T)propertyValue.Value : default(T);
                }
                catch (Exception)
                {
                    // Consume all exceptions and just return the default value
                }
            }
            return result;
        }

        public string GetDCItemId(string filePath)
        {
            if (!IsFileInDrives(filePath))
            {
                return string.Empty;
            }
            var result = string.Empty;
            using (var wrapper = getDesktopConnectorWrapper())
            {
                try
                {
                    var fileItem = GetFileItemByPath(wrapper, filePath);
                    if (fileItem == null)
                    {
                        throw new InvalidPathException();
                    }

                    // Returns the item's Id as text; the result stays empty when the file is
                    // outside the drives or the lookup throws.
                    result = fileItem.Id.ToString();
                    
                }

                catch (Exception)
                {
                    // Consume all exceptions and just return the default value
                }
            }
            return result;

        }

    }
}
