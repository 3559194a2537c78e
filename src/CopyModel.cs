/*
 * Holds the source and target project IDs and a date range for a copy. Each value has a read-only
 * property and a setter method. isDataValid and save always return true, so any state is accepted.
 */
using System;
using ZentaFen;
using UcHoloplayer;
using RenraVo.SimpleUi.Util;
using UnityEngine;

public class CopyModel
{
	private string _originalProjectId;
	private string _copyProjectId;
	
	private DateTime _dateAfter;
	private DateTime _dateBefore;

	public string originalProjectId => _originalProjectId;

	public string copyProjectId => _copyProjectId;

	public DateTime dateAfter => _dateAfter;
	public DateTime dateBefore => _dateBefore;
	
	
	public CopyModel(string originalProjectId, string copyProjectId, DateTime dateAfter, DateTime dateBefore)
	{
		_originalProjectId = originalProjectId;
		_copyProjectId = copyProjectId;
		_dateAfter = dateAfter;
		_dateBefore = dateBefore;
	}

	public void SetOriginalProjectId(string originalProjectId)
	{
		_originalProjectId = originalProjectId;
	}

	public void SetCopyProjectId(string copyProjectId)
	{
		_copyProjectId = copyProjectId;
	}
	
	public void SetDateAfter(DateTime dateAfter)
	{
		_dateAfter = dateAfter;
	}
	public void SetDateBefore(DateTime dateBefore)
	{
		_dateBefore = dateBefore;
	}

	/// <summary>
	/// Performs no checks. Empty IDs, or a dateAfter later than dateBefore, still count as valid.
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
