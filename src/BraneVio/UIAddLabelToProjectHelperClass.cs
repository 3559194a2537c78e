/*
 * Creates made-up projects and appends them to a project list, for filling a list with test
 * entries.
 */
using System;
using UcHoloplayer.DataModel;
using CaldaDor.DataModel;
using RenraVo.SimpleUi.UI.ListUi;
using RenraVo.SimpleUi.Util;

namespace BraneVio
{
    public static class UIAddLabelToProjectHelperClass
    {
        /// <summary>
        /// Appends amount projects, each named with the current Unix timestamp, modified up to 100
        /// days ahead, and flagged false. Returns the same list instance.
        /// </summary>
        public static FilterableList<Pair<Project, bool>> addRandomTestProjectsToList(
            FilterableList<Pair<Project, bool>> fillingProjectList, int amount)
        {
            for (int i = 0; i < amount; i++)
            {
                Project randomProject = new Project();
                randomProject.name = "Bluub - " + DateTime.Now.toUnixTimestamp();
                double numberOfDays = randomDay();
                randomProject.modifiedAt = DateTime.Now.AddDays(numberOfDays).toUnixTimestamp();
                fillingProjectList.Add(new Pair<Project, bool>(randomProject, false));
            }

            return fillingProjectList;
        }

        static double randomDay()
        {
            // NextDouble lies in [0, 1), so the result lies in [0, 100) days, for example 0.25
            // gives 25.
            Random gen = new Random();
            var prob = gen.NextDouble();
            return (prob * 100) + 0;
        }
    }
}
