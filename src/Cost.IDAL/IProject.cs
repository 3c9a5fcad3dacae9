using Cost.Model.Fctn;

namespace Cost.IDAL
{
    /// <summary>
    /// Creates or opens the project database at dbPath, and returns its ProjectInfo.
    /// </summary>
    public interface IProject
    {
        void CreateNewProject(ProjectInfo pjinfo, string dbPath);
        ProjectInfo OpenProject(string dbPath);
        string PjVersion { get; }
        ProjectInfo GetPj();
    }
}
