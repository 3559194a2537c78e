/*
 * Holds a source and a target project ID for a merge, each with a read-only property and a setter.
 * isDataValid and save always return true.
 */
using ZentaFen;
using UcHoloplayer;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public class MergeModel
{
    private string _originalProjectId;
    private string _copyProjectId;
   
    public string originalProjectId => _originalProjectId;

    public string copyProjectId => _copyProjectId;
    
    

    public MergeModel(string originalProjectId, string copyProjectId)
    {
        _originalProjectId = originalProjectId;
        _copyProjectId = copyProjectId;
    }

    public void SetOriginalProjectId(string originalProjectId)
    {
        _originalProjectId = originalProjectId;
    }

    public void SetCopyProjectId(string copyProjectId)
    {
        _copyProjectId = copyProjectId;
    }
    
    
    /// <summary>
    /// Performs no checks. Empty or identical IDs are still reported as valid.
    /// </summary>
    public bool isDataValid()
    {
        return true;
    }

    public bool save()
    {
        // no persistance needed
        return true;
    }
}
