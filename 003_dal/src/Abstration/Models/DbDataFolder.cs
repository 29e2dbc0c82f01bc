/*
 * Holds folder models: Folder is an in-memory tree whose nodes hold child folders and project ids,
 * with recursive pruning, copying and project removal; FolderDB is the stored record, linked to
 * its parent by ParentId with DateTime times, and FolderVM carries that data with long times and
 * project summaries.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;
using System.Collections.Generic;
using System;
using System.Linq;
using Platform.Nemesis.DAL.Abstration.Models;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Stored fields with no matching property are skipped on read rather than failing
    /// deserialization.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class EntityBD
    {
        [BsonId]
        public string ID { get; set; }
    }

    public class EntityVM
    {
        public string ID { get; set; }
    }


    public sealed class Folder : IDeepCopy<Folder>
    {
        public string FolderName { get; set; }
        public string FolderId { get; set; }
        public List<Folder> Folders { get; set; }
        public List<string> Projects { get; set; }

        /// <summary>
        /// Recurses before pruning so children are judged after their own cleanup; e.g. a leaf
        /// holding only "a", cleaned with ["b"], is left with no projects and is removed.
        /// </summary>
        public void CleanFolders(List<string> projects)
        {
            Projects = Projects?.Where(o => projects.Contains(o)).ToList();
            if (Folders != null && Folders.Count > 0)
            {
                Folders.ForEach(o => o.CleanFolders(projects));
                // ToList takes the matches first, since removing from Folders while Where still
                // enumerates it would throw.
                Folders.Where(o => (o.Folders == null || o.Folders.Count == 0) && (o.Projects == null || o.Projects.Count == 0)).ToList()
                    .ForEach(o => Folders.Remove(o));
            }
        }

        public Folder DeepCopy()
        {
            // Project ids get a new list that shares the same strings; null lists stay null.
            return new Folder()
            {
                FolderName = this.FolderName,
                FolderId = this.FolderId,
                Folders = this.Folders?.Select(o => o.DeepCopy())?.ToList(),
                Projects = this.Projects?.Select(o => o)?.ToList()
            };
        }

        /// <summary>
        /// List.Remove drops only the first match, so a duplicate id in one list stays; folders
        /// emptied here are not pruned.
        /// </summary>
        public void DeleteProject(string projectId)
        {
            if (Folders != null)
            {
                foreach (var folder in Folders)
                {
                    folder.DeleteProject(projectId);
                }
            }

            if(Projects != null && Projects.Contains(projectId))
            {
                Projects.Remove(projectId);
            }

        }

    }

    [BsonIgnoreExtraElements]
    public sealed class FolderDB : EntityBD, ICreationAndUpdating
    {
        public string ParentId { get; set; }

        public string Name { get; set; }

        public long CompanyId { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime UpdatingTime { get; set; }
    }

    public sealed class FolderVM : EntityVM
    {
        public string ParentId { get; set; }

        public long CompanyId { get; set; }

        public string Name { get; set; }

        public long CreationTime { get; set; }

        public long UpdatingTime { get; set; }

        public List<ProjectInfoVM> ProjectInfos { get; set; } = new List<ProjectInfoVM>();
    }

    public sealed class ProjectInfoVM
    {
        public string ProjectId { get; set; }

        public string Name { get; set; }

        public byte[] Image { get; set; }
    }
}
