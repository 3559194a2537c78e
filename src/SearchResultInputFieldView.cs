/*
 * Turns an InputField into a search box with a result list shown in a child CollectionView. Typing
 * calls model.TextDidUpdate and reloads the list from index 0. The model serves as the list's data
 * source and delegate. It can write a chosen result back through SetSelectedData without starting
 * a new search. The list hangs below the field, and its height follows the content size, capped so
 * it ends above a bottom screen padding.
 */
using System.Threading.Tasks;

using UnityEngine;
using UnityEngine.UI;

using RenraVo.SimpleUi.UI.CollectionView;

[RequireComponent(typeof(InputField))]
public class SearchResultInputFieldView : MonoBehaviour
{
	public ISearchResultInputFieldViewModel _model;

	InputField inputField;
	RectTransform inputFieldRectTransform;
	CollectionView collectionView;
	bool settingSelectedText;
	static float bottomScreenPadding = 16;

	public Color collectionViewBackgroundColor = Color.clear;

	public ISearchResultInputFieldViewModel model
	{
		get
		{
			return _model;
		}
		set
		{
			_model = value;
			_model.view = this;

			// Before Awake, collectionView is null; Awake then wires the model to the list itself.
			if (collectionView != null)
			{
				collectionView.dataSource = _model;
				collectionView.collectionDelegate = _model;
			}
		}
	}

	public void Awake()
	{
		inputField = GetComponent<InputField>();
		inputFieldRectTransform = inputField.GetComponent<RectTransform>();
		// With the pivot at top center, a change in height keeps the top edge in place.
		inputFieldRectTransform.pivot = new Vector2(.5f, 1);
		collectionView = inputField.gameObject.aEx_GetOrAddChild("CollectionView").aEx_GetOrAddComponent<CollectionView>();
		collectionView.layout = new CollectionViewLayout {
			direction = CollectionViewLayout.Direction.vertical,
			type = CollectionViewLayout.Type.linear,
			spacing = 1
		};
		SetupCollectionViewCanvas(collectionView.gameObject);
		collectionView.dataSource = model;
		collectionView.collectionDelegate = model;
		collectionView.RegisterCellPrefabName("TitleCollectionViewCell");

		inputField.onValueChanged.AddListener(str =>
		{
			if (settingSelectedText)
				return;
			model.TextDidUpdate(str);
			this.ReloadItems(0);
		});
	}

	void Start()
	{
		collectionView.backgroundColor = collectionViewBackgroundColor;
		Layout();
	}

	void SetupCollectionViewCanvas(GameObject view)
	{
		var viewCanvas = view.aEx_GetOrAddComponent<Canvas>();
		view.aEx_GetOrAddComponent<GraphicRaycaster>();
		view.aEx_GetOrAddComponent<CanvasGroup>();
		// The list gets its own canvas with overrideSorting and a high sortingOrder so it draws
		// above surrounding UI, and GraphicRaycaster lets it receive clicks.
		viewCanvas.overrideSorting = true;
		viewCanvas.sortingOrder = 30001;
	}

	void Layout()
	{
		var collectionViewRectTrans = collectionView.gameObject.aEx_GetOrAddComponent<RectTransform>();
		collectionViewRectTrans.aEx_initStretchBottom();
		collectionViewRectTrans.SetLeft(0);
		collectionViewRectTrans.SetRight(0);
		collectionViewRectTrans.pivot = new Vector2(.5f, 1);
		collectionViewRectTrans.anchoredPosition = Vector3.zero;

		UpdateViewSize();
	}

	public void ReloadItems(int startIndex = -1)
	{
		UpdateViewSize();
		collectionView.ReloadData(startIndex);
	}

	public void UpdateViewSize()
	{
		UpdateCollectionViewSize();
	}

	public void SetSelectedData(string info)
	{
		// The flag makes the onValueChanged listener return early, so setting the text here does
		// not search again.
		settingSelectedText = true;
		inputField.text = info;
		settingSelectedText = false;
	}

	async Task UpdateCollectionViewSize()
	{
		var collectionViewRectTrans = collectionView.GetComponent<RectTransform>();
		var size = collectionView.GetContentSize();

		// The absolute y offset plus the field's height.
		var inputFieldHeight = Mathf.Abs(inputFieldRectTransform.anchoredPosition.y) + inputFieldRectTransform.GetHeight();
		// Example: Screen.height 1000, inputFieldHeight 200, content 900 gives 916 > 800, so the
		// height is capped at 784; content 300 gives a height of 299.
		if (size.y + bottomScreenPadding > Screen.height - inputFieldHeight)
		{
			collectionViewRectTrans.SetHeight(Screen.height - inputFieldHeight - bottomScreenPadding);
		}
		else
		{
			collectionViewRectTrans.SetHeight(size.y - 1);
		}
	}
}
