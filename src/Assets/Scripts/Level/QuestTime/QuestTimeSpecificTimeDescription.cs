/*
 * Describes a single fixed window given by optional startDateTime and endDateTime XML attributes.
 * They are parsed with XmlConvert and keep an unspecified kind, and they do not depend on the
 * current time.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;

public class QuestTimeSpecificTimeDescription : QuestTimeDescription
{
	public DateTime startDateTime;
	public DateTime endDateTime;

	public override void InitializeFromXml(XElement element) {
		base.InitializeFromXml(element);
		string startDateTimeString = Description.ParseStringXmlAttribute(element, "startDateTime", null);
		string endDateTimeString = Description.ParseStringXmlAttribute(element, "endDateTime", null);
		// A missing start means the window is open from DateTime.MinValue; a missing end means it
		// stays open until DateTime.MaxValue.
		if (startDateTimeString == null) {
			startDateTime = DateTime.MinValue;
		}
		else {
			startDateTime = XmlConvert.ToDateTime(startDateTimeString, XmlDateTimeSerializationMode.Unspecified);
		}
		if (endDateTimeString == null) {
			endDateTime = DateTime.MaxValue;
		}
		else {
			endDateTime = XmlConvert.ToDateTime(endDateTimeString, XmlDateTimeSerializationMode.Unspecified);
		}
	}
	
	public override DateTime GetStartDateTime(DateTime nowDateTime) {
		return startDateTime;
	}

	public override DateTime GetEndDateTimeFromStartTime(DateTime startTime) {
		return endDateTime;
	}
	
	/// <summary>
	/// A start counts as upcoming only while it is still ahead of now. After that this returns
	/// null, so group searches skip this rule.
	/// </summary>
	public override DateTime? GetUpcomingStartDateTime(DateTime nowDateTime) {
		if (startDateTime > nowDateTime) {
			return startDateTime;
		}
		return null;
	}
}
