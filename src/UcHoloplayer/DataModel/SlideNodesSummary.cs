/*
 * A list of slide summaries with a lazily built id index, used for lookup by slide id and for
 * searching the summaries' used labels.
 */
using System.Collections.Generic;
using System.Linq;
using RenraVo.SimpleUi.Util;

namespace UcHoloplayer.DataModel
{
  public class SlideNodesSummary : List<SlideSummary>
  {
    Dictionary<long, SlideSummary> lookupTable;

    private Dictionary<long, SlideSummary> getLookupTable()
    {
      // The index is built on first use and kept afterwards, so items added later are not indexed,
      // and a duplicate sId makes Add throw.
      if (this.lookupTable == null)
      {
        // create new lookup table filled with all nodes id as KEY
        this.lookupTable = new Dictionary<long, SlideSummary>();
        foreach (var summaryNode in this)
          this.lookupTable.Add(summaryNode.sId, summaryNode);
      }
      return lookupTable;
    }

    public bool ContainsSlideWithId(long id)
    {
      return getLookupTable().ContainsKey(id);
    }

    public SlideSummary GetSlideSummary(long id)
    {
      return ContainsSlideWithId(id) ? 
        getLookupTable().getValue(id) : 
        null;
    }

    public bool ContainsLabel(string label)
    {
      if (this.getLookupTable().isNullOrEmpty() || label.isNullOrEmpty())
        return false;

      foreach (var nodeSummary in this.getLookupTable())
      {
        SlideSummary slide = nodeSummary.Value;
        // The label is lower-cased before the search, so a match needs usedLabels stored in lower
        // case.
        if (!slide.usedLabels.isNullOrEmpty() && slide.usedLabels.Contains(label.ToLower())) 
          return true;
      }
      return false;
    }
  }
}
