/*
 * Deserialization shapes for one entry of a project list query. ProjectListData pairs a ProjectV2
 * with feature and permission strings and a Context naming the owner, company, group and project
 * manager. All members are auto-properties, unlike the public fields of Project.
 */
using System;
using System.Collections.Generic;

namespace CaldaDor.DataModel
{
	[Serializable]
	public class ProjectListData
	{
		// v2
		public ProjectV2 project{get;set;}
		public List<string> features{get;set;}
		public List<string> permissions{get;set;}
		public Context context{get;set;}
	}

	[Serializable]
	public class Context
	{
		public Owner owner { get; set; }
		public string kind { get; set; }
		public Company company { get; set; }
		/// <summary>
		/// group reuses the Company shape, so it carries only an id and a name.
		/// </summary>
		public Company group { get; set; }
		public ProjectManager projectManager { get; set; }
	}

	[Serializable]
	public class Company
	{
		public string id { get; set; }
		public string name { get; set; }
	}


	[Serializable]
	public class Owner
	{
		public string id { get; set; }
		public string identity { get; set; }
		public string lastName { get; set; }
		public string firstName { get; set; }
		public string email { get; set; }
	}


	[Serializable]
	public class ProjectManager
	{
		public string id { get; set; }
		public string identity { get; set; }
		public string firstName { get; set; }
		public string email { get; set; }
		public string thumbnailUrl { get; set; }
	}

	// V2
	[Serializable]
	public class ProjectV2
	{
		public string id { get; set; }
		public string name { get; set; }
		public string client { get; set; }
		public string address { get; set; }
		public string description { get; set; }
		/// <summary>
		/// createdAt and modifiedAt are plain longs, while lastCapturedAt is nullable, so a missing
		/// capture date stays null rather than becoming 0.
		/// </summary>
		public long createdAt { get; set; }
		public long modifiedAt { get; set; }
		public string accessLevel { get; set; }
		public string state { get; set; }
		public bool standalone { get; set; }
		/// <summary>
		/// area pairs a whole-number Int64 amount with a unit string.
		/// </summary>
		public ProjectArea area { get; set; }
		public string fileUrl { get; set; }
		public string thumbnailUrl { get; set; }
		public List<string> tags { get; set; }
		/// <summary>
		/// Unix timestamp of the time when the project was last captured. Only present if there's a valid capture date (capture date != creation date)
		/// </summary>
		public long? lastCapturedAt {get;set;}

	}

	[Serializable]
	public class ProjectArea
	{
		public Int64 amount { get; set; }
		/// <summary>
		/// sqrft or sqm
		/// </summary>
		public string unit { get; set; }
	}
}
