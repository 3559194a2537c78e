/*
 * Collects the fields for a new project, builds the company, group and project manager dropdown
 * options from REST calls, and uploads the project with the chosen ids. InitializeDropdowns loads
 * the companies that have groups, preselects the first company, builds that company's groups and a
 * placeholder manager list. Choosing a company rebuilds the groups, and choosing a group fetches
 * its members into the manager list. The UI hears every change and error through
 * controllerDelegate. CreateAndUploadProject sends the stored fields and ids as they stand when it
 * is called.
 */
using ZentaFen.DataModel;
using UcRest;
using ZentaFen;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.Util;
using UcHoloplayer;
using System;
using UcHoloplayer.DataModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Dropdown;
using CaldaDor.DataModel;

namespace ZentaFen.UI
{
    public class CreateProjectWithCompanyController
    {
        /// <summary>
        /// 1 m² = 10.76391 ft², so 100 m² is stored as 1076.
        /// </summary>
        private const float SQ_METER_TO_SQ_FOOT_FACTOR = 10.76391f;
        public string projectName { get; private set; }
        public string projectAddress { get; private set; }
        public long projectArea { get; private set; }
        public string projectClient { get; private set; }
        public string selectedGroupId { get; private set; }
        public string selectedProjectManagerId { get; private set; }
        /// <summary>
        /// Called by every dropdown builder and by each error path, so it must be assigned before
        /// InitializeDropdowns runs.
        /// </summary>
        public ICreateProjectWithCompanyControllerDelegate controllerDelegate;
        /// <summary>
        /// Each pair holds the option shown and the action run when that option is chosen.
        /// </summary>
        public List<Pair<OptionData, Action>> companyDropdownItems { get; private set; }
        public List<Pair<OptionData, Action>> groupDropdownItems { get; private set; }
        public List<Pair<OptionData, Action>> projectManagerDropdownItems { get; private set; }
        /// <summary>
        /// Set to the first company when the company options are built, then replaced by each
        /// company selection. It is sent with the upload.
        /// </summary>
        private string selectedCompanyId;
        /// <summary>
        /// Holds only companies that have at least one group. It is rebuilt empty on every
        /// GetDropdownData call.
        /// </summary>
        private List<CreateProjectDropdownsDataModel> createProjectCompaniesList;
        /// <summary>
        /// Area entered is taken as square feet until SetIsSqftSelected(false).
        /// </summary>
        private bool isSqftSelected = true;

        public void SetProjectName(string newValue)
        {
            projectName = newValue;
        }

        public void SetProjectAddress(string newValue)
        {
            projectAddress = newValue;
        }

        public void SetProjectArea(string newValue)
        {
            // Empty input returns early, so the previous projectArea is kept and not reset to 0.
            if (newValue.isNullOrEmpty())
            {
                return;
            }
            // Example: input "12" with metres selected gives 12 × 10.76391 = 129.17, and the long
            // cast truncates this to 129. With feet selected it stays 12.
            long parsedValue;
            // When parsing fails, parsedValue is 0, so projectArea is set to 0.
            if (!long.TryParse(newValue, out parsedValue))
            {
                Log.e($"Parsing project area value from long to string failed during project creation.");
            }
            // Conversion uses the unit selected at the moment of entry. Switching units later does
            // not convert a value already stored.
            projectArea = isSqftSelected ? parsedValue : (long)(parsedValue * SQ_METER_TO_SQ_FOOT_FACTOR);
        }

        public void SetProjectClient(string newValue)
        {
            projectClient = newValue;
        }

        /// <summary>
        /// Affects only later SetProjectArea calls.
        /// </summary>
        public void SetIsSqftSelected(bool newValue)
        {
            isSqftSelected = newValue;
        }

        /// <summary>
        /// Must finish before any dropdown is used. With no company that has groups (or when
        /// fetching them failed), no dropdown is built.
        /// </summary>
        public async Task InitializeDropdowns()
        {
            // GetDropdownData catches its own REST errors, so this await does not throw for them.
            // It can leave the list empty instead.
            await GetDropdownData();
            if (createProjectCompaniesList.isNullOrEmpty())
            {
                return;
            }
            // The order matters: this sets selectedCompanyId to the first company, the group
            // options below come from that same company, and the manager call without ids only
            // adds the hint entry. That call has no await before returning, so it finishes at
            // once.
            GetCompanyDropdownItems();
            GetGroupDropdownItems(createProjectCompaniesList[0]);
            GetProjectManagerDropdownItems();
        }

        public async Task CreateAndUploadProject()
        {
            // Fields that no setter has touched stay null here. Access level is always "unlisted".
            var project = new Project
            {
                name = projectName,
                clientName = projectClient,
                address = projectAddress,
                accessLevel = "unlisted",
                sqftUsed = projectArea
            };
            try
            {
                // The ids are passed as they are, null when nothing was chosen.
                var holoProject = await HoloRestHelper.uploadProjectPropertiesWithGroup(project, selectedProjectManagerId, selectedGroupId, selectedCompanyId);
                // This call sits inside the try, so an exception thrown by the delegate itself
                // also goes to OnProjectCreationError. No exception reaches the caller.
                controllerDelegate.OnProjectCreationDone(holoProject);
            }
            catch (Exception e) {
                Log.e($"Failed uploading new project {e}");
                controllerDelegate.OnProjectCreationError(e.Message);
            }
        }

        private async Task GetDropdownData()
        {
            try
            {
                createProjectCompaniesList = new List<CreateProjectDropdownsDataModel>();
                var userCompanies = await HoloRestHelper.GetUserCompanies();
                foreach (var userCompany in userCompanies)
                {
                    // A failure for one company is reported and the loop goes on with the next
                    // company.
                    try
                    {

                        // Companies without groups are skipped, so a project can never be created
                        // under one.
                        var userGroups = await HoloRestHelper.GetUserGroups(userCompany.id);
                        if (userGroups.isNullOrEmpty())
                        {
                            continue;
                        }
                        createProjectCompaniesList.Add(new CreateProjectDropdownsDataModel() { companyName = userCompany.name, companyId = userCompany.id, userGroups = userGroups.ToList() });
                    }
                    catch (Exception e)
                    {
                        Log.e($"Failed getting user companies {e}");
                        controllerDelegate.OnProjectCreationError(e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Log.e($"Failed getting user groups {e}");
                controllerDelegate.OnProjectCreationError(e.Message);
            }
        }

        private void GetCompanyDropdownItems()
        {
            companyDropdownItems = new List<Pair<OptionData, Action>>();
            // Preselects the first company, which matches the group options built next in
            // InitializeDropdowns.
            selectedCompanyId = createProjectCompaniesList[0].companyId;
            foreach (var userCompany in createProjectCompaniesList)
            {
                companyDropdownItems.Add(new Pair<OptionData, Action>(new OptionData(userCompany.companyName), () =>
                {
                    // The delegate is told before the group and manager state is rebuilt.
                    controllerDelegate.OnCompanyDropdownItemSelected();
                    // Choosing another company clears the group and resets the manager list to the
                    // placeholder.
                    selectedGroupId = null;
                    selectedCompanyId = userCompany.companyId;
                    GetGroupDropdownItems(userCompany);
                    GetProjectManagerDropdownItems();
                }));
            }
            controllerDelegate.UpdateCompanyDropdown();
        }

        private void GetGroupDropdownItems(CreateProjectDropdownsDataModel dropdownsDataModel)
        {
            // The first group entry is always the "Group*" placeholder. Choosing it clears the
            // group and brings the manager list back to its hint.
            groupDropdownItems = new List<Pair<OptionData, Action>> {
                new Pair<OptionData, Action>(new OptionData(Tex.t("Group*")), () => {
                    controllerDelegate.OnGroupDropdownItemSelected(true);
                    selectedGroupId = null;
                    GetProjectManagerDropdownItems();
                })
            };

            foreach (var group in dropdownsDataModel.userGroups)
            {
                // Group entries check the connection first. When offline, the selection is not
                // applied.
                groupDropdownItems.Add(new Pair<OptionData, Action>(new OptionData(group.name),async () => {
                    // Stored as an Action, the lambda runs as async void, so whoever invokes it
                    // does not wait for the connection check.
                    if (!await InternetConnectionHelper.hasInternetV2())
                    {
                        controllerDelegate.OnInternetConnectionLost();
                        return;
                    }
                    controllerDelegate.OnGroupDropdownItemSelected(false);
                    selectedGroupId = group.id;
                    // The old manager belonged to the previous group, so it is cleared.
                    selectedProjectManagerId = null;
                    // The returned task is not awaited, so the manager list fills after this
                    // handler returns.
                    GetProjectManagerDropdownItems(dropdownsDataModel.companyId, group.id);
                }));
            }
            controllerDelegate.UpdateGroupDropdown();
        }

        /// <summary>
        /// The first entry is always the "Project Manager*" placeholder. Without a company, group
        /// and selected group, only a hint entry is added.
        /// </summary>
        private async Task GetProjectManagerDropdownItems(string companyId = null, string groupId = null)
        {
            // Replacing the list drops every option built by an earlier call.
            projectManagerDropdownItems = new List<Pair<OptionData, Action>> { new Pair<OptionData, Action>(new OptionData(Tex.t("Project Manager*")), () =>
            {
                selectedProjectManagerId = null;
                controllerDelegate.OnProjectManagerDropdownItemSelected(true);
            })};
            // A group handler sets selectedGroupId just before calling with both ids, so this
            // check passes for it. Calls made without ids land here.
            if (companyId == null || groupId == null || selectedGroupId == null)
            {
                selectedProjectManagerId = null;
                projectManagerDropdownItems.Add(new Pair<OptionData, Action>(new OptionData(Tex.t("Please select a Group first")), () =>
                {
                    selectedProjectManagerId = null;
                    controllerDelegate.OnProjectManagerDropdownItemSelected(true);
                }));
                controllerDelegate.UpdateProjectManagerDropdown();
                return;
            }
            // Keeps this call's own list. If another call replaces projectManagerDropdownItems
            // during the await, this response is stale and is dropped. Example: pick group A, then
            // group B before A's details return. A's call sees B's list and returns, so A's
            // members never mix into B's options.
            var requestItems = projectManagerDropdownItems;
            try
            {
                var userGroupDetails = await HoloRestHelper.GetUserGroupDetails(companyId, groupId);
                if (requestItems != projectManagerDropdownItems)
                {
                    return;
                }
                var groupDetailsMembers = userGroupDetails.members;
                // A null members list throws here and goes to the catch below.
                foreach (var groupDetailsMember in groupDetailsMembers)
                {
                    projectManagerDropdownItems.Add(new Pair<OptionData, Action>(new OptionData(groupDetailsMember.name), () =>
                    {
                        selectedProjectManagerId = groupDetailsMember.id;
                        controllerDelegate.OnProjectManagerDropdownItemSelected(false);
                    }));
                }
                controllerDelegate.UpdateProjectManagerDropdown();
            }
            catch (Exception e)
            {
                // On failure the list keeps only its placeholder entry, and the delegate receives
                // the message.
                Log.e($"Failed getting user group details {e}");
                controllerDelegate.OnProjectCreationError(e.Message);
            }
        }
    }
}
