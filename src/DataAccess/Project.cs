/*
 * Adds a list of part trees to ProjectInfo and persists the whole project as XML through
 * XmlHelper. The Save overloads all end in Save(project, fileName), which serializes and then
 * records the path in GlobalVariables.Config.LastSavedFileName. Saves without a file name reuse
 * that recorded path or build a default one under the application folder. Load reads the recorded
 * or given path, and falls back to a new project named Project with Id 1 when the path is empty or
 * the file is absent.
 */
namespace Gartatia.Rebounder.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Gartatia.Rebounder.Model;
    using Gartatia.Util.Helper;

    public class Project : ProjectInfo
    {
        public Project()
            : base()
        {
            this.PartTrees = new List<PartTree>();
        }

        public List<PartTree> PartTrees { get; set; }

        /// <summary>
        /// Save project by specified the file name
        /// </summary>
        public bool Save(Project project, string fileName)
        {
            
            XmlHelper.Serialize<Project>(project, fileName);

            // Save the last saved file name
            GlobalVariables.Config.LastSavedFileName = fileName;

            return true;
            
        }

        /// <summary>
        /// Save project to default path
        /// </summary>
        public bool Save(Project project)
        {
            // The default name comes from this instance's Name, not the project argument, and is
            // stored in the config first so later saves without a name keep writing the same file.
            if (string.IsNullOrEmpty(GlobalVariables.Config.LastSavedFileName))
            {
                GlobalVariables.Config.LastSavedFileName = GetDefaultFileName(this.Name);
            }

            return Save(project, GlobalVariables.Config.LastSavedFileName);
        }

        /// <summary>
        /// Save project by specified the file name
        /// </summary>
        public bool Save(string fileName)
        {
            return Save(this, fileName);
        }

        /// <summary>
        /// Save project to default path.
        /// </summary>
        public bool Save()
        {
            return Save(this);
        }

        public string GetDefaultFileName()
        {
            return GetDefaultFileName(this.Name);
        }

        public static string GetDefaultFileName(string projectName)
        {
            // An empty name gives Project plus a fourteen-digit timestamp, so repeated calls can
            // give different files; a name of Demo gives Rebounder.Demo.xml.
            projectName = string.IsNullOrEmpty(projectName) ?"Project"+DateTime.Now.ToString("yyyyMMddHHmmss") : projectName;

            return Path.Combine(GlobalVariables.ApplicationFolder, string.Format("Rebounder.{0}.xml", projectName));
        }

        public static Project Load()
        {
            return Load(GlobalVariables.Config.LastSavedFileName);
        }

        public static Project Load(string fileName)
        {
            

            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                return XmlHelper.Deserialize<Project>(fileName);
            }
            else
            {
                return new Project() { Name = "Project", Id = 1 };
            }
        }
    }
}
