/*
 * Builds a project-creation form from a prefab, checks the name, area and address as the user
 * types, and on upload passes a filled-in Project to the callback given to the constructor.
 * createUi wires each input field to callbacks that copy the text into the private fields and run
 * the matching validator. Each validator recolors that field's border through a
 * ThemeColorEnforcer. Area text becomes a whole number of square feet, converted from square
 * metres when the dropdown says so. setupUIWarningBorders must run before any validator, because
 * the validators use the border enforcers it fetches.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RenraVo.SimpleUi;
using RenraVo.SimpleUi.UI;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using UnityEngine.UI;
using static ZentaFen.TourManager;
using static RenraVo.SimpleUi.UI.ThemeColorEnforcer;
using static UiInjectionsExtensions;
using Object = UnityEngine.Object;
using CaldaDor.DataModel;

namespace BraneVio {
	public class CreateNewProjectUI : UiScreen {
		private const string CreateNewProjectUIPrefabName = "CreateProjectUI";

		private UiInjectionLinkMap uiLinks;

		private Action<CaldaDor.DataModel.Project> OnProjectUpdated;
		private string projName;
		private bool isSqft = true;
		/// <summary>
		/// Multiplier from square metres to square feet, applied before truncation to a whole
		/// number.
		/// </summary>
		private const float SQ_METER_TO_SQ_FOOT_FACTOR = 10.76391f;
		private string clientName;
		/// <summary>
		/// Area in whole square feet, recomputed by validateArea on each edit; 0 means no valid
		/// area yet and -1 means unparsable text.
		/// </summary>
		private long sqrftUse = 0;
		/// <summary>
		/// Raw text from the area field, kept so validateArea can reparse it after a change of
		/// unit.
		/// </summary>
		private string sqrftUseString;
		private string address;

		private readonly MaterialColorElem defaultBorderColor = MaterialColorElem.colorShadows;
		private readonly MaterialColorElem redBorderColor = MaterialColorElem.colorWarningText;

		private ThemeColorEnforcer nameBorderColorEnforcer;
		private ThemeColorEnforcer areaBorderColorEnforcer;
		private ThemeColorEnforcer addressBorderColorEnforcer;

		private const string AREA_ERROR_LESS_THE_ZERO = "Project area must be larger than 0";
		private const string AREA_ERROR_INVALID = "Please enter a valid project area";

		public CreateNewProjectUI(Action<CaldaDor.DataModel.Project> OnProjectUpdated) {
			this.OnProjectUpdated = OnProjectUpdated;
		}

		public void createUi(SimpleUiScreen ui, SimpleUiFactory f, GameObject target) {
			var uiGo = target.aEx_addChild(RenraVo.SimpleUi.Util.IO.loadPrefab(CreateNewProjectUIPrefabName,false));
			uiLinks = uiGo.createUiInjectionLinkMap();

			UIHelperClass.initSignOutButton(uiLinks, ui, target, () => Task.FromResult(true));

			uiLinks.setupButton("button-diff-proj", b => {
				ui.cancelAndCloseScreen();
			});

			// Must come before the input fields are set up, because their callbacks call
			// validators that use these enforcers.
			setupUIWarningBorders(uiLinks);

			uiLinks.setupInputField(key: "input-projName", currentValue: "New Project Name", onSaveCallback: projName => {
				// Empty text on save leaves the previous name in place, and validateName then
				// judges that stored value.
				if(!projName.isNullOrEmpty()) this.projName = projName;
				return validateName();
			},
			onValueChanged: text => {
				this.projName = text;
				validateName();
			});

			uiLinks.setupInputField(key: "input-client", currentValue: clientName.isNullOrEmpty() ? (string)null : clientName, onSaveCallback: client => {
				if(!client.isNullOrEmpty()) clientName = client;
				return true;
			});
			var dropdown = createAreaDropdown(f, "ddWrapper");
			// Index 0 is "sq ft", so this matches the unit flag to the dropdown's initial
			// selection; later choices update isSqft through the option actions.
			isSqft = dropdown.getSelectedEntry() == 0;

			uiLinks.setupInputField(key: "input-projArea", currentValue: sqrftUse == 0 ? (string)null : sqrftUse.ToString(), onSaveCallback: newVal => {
				sqrftUseString = newVal;
				return validateArea();
			},
			onValueChanged: text => {
				sqrftUseString = text;
				validateArea();
			});
			// Requests a numeric on-screen keyboard, since the area is parsed as a whole number.
			uiLinks
			.getTargetComp<InputField>("input-projArea")
			.keyboardType = TouchScreenKeyboardType.NumberPad;

			uiLinks.setupInputField(key: "input-projAddress", currentValue: address.isNullOrEmpty() ? (string)null : address, onSaveCallback: addr => {
				address = addr;
				return validateAddress();
			},
			onValueChanged: text => {
				address = text;
				validateAddress();
			});

			// Runs only after the upload checks pass. If the screen closes with a save, it builds
			// the project, fills it from the form and saves it, and the save callback then hands
			// it to OnProjectUpdated.
			Action createProjectAction = () => {
				if(ui.saveAndCloseScreen()) {
					createNewProjectWithoutFloorplan(out var holo);
					updateValues(holo);
					holo.saveToJson(a => {
						if(holo.sqftUsed <= 0) Log.e("sqft use is still " + holo.sqftUsed + ", will upload it anyway");
						OnProjectUpdated?.Invoke(holo);
					});
				}
			};

			uiLinks.setupButton(key: "button-upload", command: async (a) => {
				// validateFields runs all three validators, so every invalid field is outlined
				// before the upload stops.
				if(!validateFields()) return;

				var str = "";
				try {
					// A non-empty result is a reason not to upload; an exception is logged and
					// replaced with a generic message so the same dialog path handles it.
					str = await CheckIfNewProjectUploadShouldBeAttempted();
				}
				catch(Exception e) {
					Log.e(e);
					str = Tex.t("Project could not be created. Please contact ZenteRio support.");
				}

				// Any message cancels the form and shows it as a warning; only an empty string
				// goes on to create the project.
				if(!string.IsNullOrEmpty(str)) {
					ui.cancelAndCloseScreen();
					RenraVo.SimpleUi.UI.Helper.DialogBoxOverlayV2.showError(Tex.t("Warning!"), str, Tex.t("Cancel"), () => { });
				}
				else createProjectAction();
			});
		}

		private RenraVo.SimpleUi.UI.DropdownExt.RemoteContr createAreaDropdown(SimpleUiFactory f, string uiLink) {
			var ddContrl = new RenraVo.SimpleUi.UI.DropdownExt.RemoteContr();
			Action chooseSflt = () => { isSqft = true; };
			Action chooseSm = () => { isSqft = false; };

			// List order fixes the indices: 0 is square feet (the default passed to newDropdown)
			// and 1 is square metres.
			var ddOptions = new[] {
				new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq ft"), chooseSflt),
				new Pair<Dropdown.OptionData, Action>(new Dropdown.OptionData("sq m"), chooseSm),
			}.ToList();

			uiLinks
			.getGameObject(uiLink)
			.aEx_addChild(f.newDropdown(ddOptions, 0, ddContrl))
			;

			return ddContrl;
		}

		private void setupUIWarningBorders(UiInjectionLinkMap uiLinks) {
			nameBorderColorEnforcer = uiLinks.getTargetComp<ThemeColorEnforcer>("nameBorderImage");
			areaBorderColorEnforcer = uiLinks.getTargetComp<ThemeColorEnforcer>("areaBorderImage");
			addressBorderColorEnforcer = uiLinks.getTargetComp<ThemeColorEnforcer>("addressBorderImage");
		}

		private void updateValues(CaldaDor.DataModel.Project holo) {
			holo.name = projName;
			holo.clientName = clientName;
			holo.address = address;
			holo.sqftUsed = sqrftUse;
			// Every project created here starts unlisted, with a fixed translated description.
			holo.accessLevel = "unlisted";
			holo.description = Tex.t("Project created with Zenterio Uploader");
		}

		private bool validateName() {
			setProjectNameErrorBorderHidden(!projName.isNullOrEmpty());
			return !projName.isNullOrEmpty();
		}

		private bool validateArea() {
			// Clears the red border first so a now-valid value drops any earlier error.
			setAreaErrorBorderHidden(true, AREA_ERROR_LESS_THE_ZERO);

			if(sqrftUseString.isNullOrEmpty()) {
				setAreaErrorBorderHidden(false, AREA_ERROR_LESS_THE_ZERO);
				return false;
			}

			// Text that does not parse gives -1, which is shown as invalid rather than as zero.
			sqrftUse = sqrftUseString.ToLongOrDefault(-1);

			if(!isSqft) {
				// Converts before truncating: 100 sq m gives 1076.391, stored as 1076 sq ft; -1
				// becomes -10 and stays invalid.
				sqrftUse = (long)(sqrftUse * SQ_METER_TO_SQ_FOOT_FACTOR);
			}

			// Zero, for example from "0", shows the "larger than 0" message; negative values show
			// the "valid area" message.
			if(sqrftUse == 0)
				setAreaErrorBorderHidden(false, AREA_ERROR_LESS_THE_ZERO);
			else if(sqrftUse < 0)
				setAreaErrorBorderHidden(false, AREA_ERROR_INVALID);

			return sqrftUse > 0;
		}

		private bool validateAddress() {
			setAddressErrorBorderHidden(!address.isNullOrEmpty());
			return !address.isNullOrEmpty();
		}

		private bool validateFields() {
			// The non-short-circuit & makes all three validators run, so all three borders are
			// updated even after an earlier failure.
			return validateName() & validateArea() & validateAddress();
		}

		private void setProjectNameErrorBorderHidden(bool isHidden) {
			nameBorderColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
		}

		/// <summary>
		/// The message is accepted but only the border color changes; true sets the default color
		/// and false sets the warning color.
		/// </summary>
		private void setAreaErrorBorderHidden(bool isHidden, string msg = "Project area must be larger than 0") {
			areaBorderColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
		}

		private void setAddressErrorBorderHidden(bool isHidden) {
			addressBorderColorEnforcer.selectedColor = isHidden ? defaultBorderColor : redBorderColor;
		}
	}
}
