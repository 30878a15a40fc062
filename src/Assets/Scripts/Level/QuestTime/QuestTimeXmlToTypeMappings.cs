/*
 * Maps quest time XML element names to the rule types that parse them; the static constructor
 * fills the table once.
 */
using System;
using System.Collections.Generic;

public class QuestTimeXmlToTypeMappings
{
	public static Dictionary<string, Type> mappings;
	static QuestTimeXmlToTypeMappings() {
		mappings = new Dictionary<string, Type>();
		mappings.Add("anyTime", typeof(QuestTimeAnyTimeDescription));
		mappings.Add("specificTime", typeof(QuestTimeSpecificTimeDescription));
		mappings.Add("everyYear", typeof(QuestTimeEveryYearDescription));
		mappings.Add("everyMonth", typeof(QuestTimeEveryMonthDescription));
		mappings.Add("everyWeek", typeof(QuestTimeEveryWeekDescription));
		mappings.Add("everyDay", typeof(QuestTimeEveryDayDescription));
		mappings.Add("everyHour", typeof(QuestTimeEveryHourDescription));
		mappings.Add("everyNthDay", typeof(QuestTimeEveryNthDayDescription));
	}

	/// <returns> returns null if there is no mapping </returns>
	public static QuestTimeDescription CreateDescriptionFromXmlName(string xmlName) {	
		// Lookup is case-sensitive under the default comparer. The type is built with its
		// parameterless constructor, and an unknown name returns null instead of throwing.
		if (mappings.ContainsKey(xmlName)) {
			return Activator.CreateInstance(mappings[xmlName]) as QuestTimeDescription;
		}
		return null;
	}
}
