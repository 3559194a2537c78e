using CaldaDor.DataModel;

namespace ZentaFen.UI
{
    /// <summary>
    /// What CreateProjectWithCompanyController reports back to its screen: a dropdown choice, a lost
    /// connection, the created project or an error.
    /// </summary>
    public interface ICreateProjectWithCompanyControllerDelegate
    {
        void UpdateCompanyDropdown();
        void UpdateGroupDropdown();
        void UpdateProjectManagerDropdown();
        void OnInternetConnectionLost();
        void OnCompanyDropdownItemSelected();
        void OnGroupDropdownItemSelected(bool wasPlaceholderSelected);
        void OnProjectManagerDropdownItemSelected(bool wasPlaceholderSelected);
        void OnProjectCreationError(string error);
        void OnProjectCreationDone(Project uploadedProject);
    }
}
