using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Linq;
using System.Threading;
using RenraVo.SimpleUi.UI.CollectionView;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.RenraVo
{
    [Collection("UnityEngine scene")]
    public class CollectionViewTests
    {
        public CollectionViewTests()
        {
            EngineLoop.reset();
        }

        class Items : ICollectionViewDataSource, ICollectionViewDelegate
        {
            public List<string> names = new List<string>();
            public IndexPath selected;

            public int NumberOfItems() { return names.Count; }

            public void PrepareCellView(GameObject cell, IndexPath indexPath)
            {
                cell.GetComponent<TitleCollectionViewCell>().setTitle(names[indexPath.item]);
            }

            public void ItemDidSelectAtIndexPath(IndexPath indexPath) { selected = indexPath; }
        }

        static List<string> shownTitles(GameObject view)
        {
            return view.GetComponentsInChildren<TitleCollectionViewCell>()
                .Select(c => c.GetComponentsInChildren<Text>()[0].text).ToList();
        }

        // Only the items that fit get a cell from the registered prefab, a tap reaches
        // the delegate with the cell's index, and a reload further down reuses the same cells.
        [Fact]
        public void collectionViewFillsTapsAndRecyclesCells()
        {
            var items = new Items { names = { "A", "B", "C" } };
            var go = new GameObject("List", typeof(RectTransform));
            ((RectTransform)go.transform).sizeDelta = new Vector2(100, 200);
            var view = go.AddComponent<CollectionView>();
            view.layout = new CollectionViewLayout { direction = CollectionViewLayout.Direction.vertical };
            view.dataSource = items;
            view.collectionDelegate = items;
            view.RegisterCellPrefabName("TitleCollectionViewCell");
            EngineLoop.runFrame();
            Assert.Equal(new[] { "A", "B" }, shownTitles(go));

            go.GetComponentsInChildren<TitleCollectionViewCell>()[1].GetComponent<Button>().onClick.Invoke();
            Assert.Equal(1, items.selected.item);

            view.ReloadData(1);
            Assert.Equal(new[] { "B", "C" }, shownTitles(go));
            Assert.Equal(2, go.GetComponentsInChildren<TitleCollectionViewCell>(true).Length);
        }

        // Typing starts the demo search; its page shows as a cell, and picking it puts
        // the name into the field and closes the list.
        [Fact]
        public void searchFieldShowsResultsAndTakesTheChosenOne()
        {
            var go = new GameObject("Search", typeof(RectTransform));
            var field = go.AddComponent<SearchResultInputFieldView>();
            field.model = new TestSearchResultInputFieldViewModel(new TestSearchResultModel());
            EngineLoop.runFrame();

            go.GetComponent<InputField>().text = "u";
            var watch = Stopwatch.StartNew();
            // the page's cell is made and then titled on the search's thread: wait for its title
            while (shownTitles(go).All(string.IsNullOrEmpty) && watch.ElapsedMilliseconds < 10000) Thread.Sleep(50);
            Assert.Equal(new[] { "User 0" }, shownTitles(go));

            go.GetComponentsInChildren<TitleCollectionViewCell>()[0].GetComponent<Button>().onClick.Invoke();
            Assert.Equal("User 0", go.GetComponent<InputField>().text);
            Assert.Empty(shownTitles(go));
        }
    }
}
