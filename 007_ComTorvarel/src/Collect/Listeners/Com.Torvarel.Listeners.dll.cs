using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Torvarel.Collect.Listeners {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='AudienceUpdateListener']"
	[Register ("com/tealium/collect/listeners/AudienceUpdateListener", "", "Com.Tealium.Collect.Listeners.IAudienceUpdateListenerInvoker")]
	public interface IAudienceUpdateListener : global::Com.Torvarel.Collect.Listeners.ICollectUpdateListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='AudienceUpdateListener']/method[@name='onAudienceUpdate' and count(parameter)=2 and parameter[1][@type='com.tealium.collect.attribute.AudienceAttribute'] and parameter[2][@type='com.tealium.collect.attribute.AudienceAttribute']]"
		[Register ("onAudienceUpdate", "(Lcom/tealium/collect/attribute/AudienceAttribute;Lcom/tealium/collect/attribute/AudienceAttribute;)V", "GetOnAudienceUpdate_Lcom_tealium_collect_attribute_AudienceAttribute_Lcom_tealium_collect_attribute_AudienceAttribute_Handler:Com.Tealium.Collect.Listeners.IAudienceUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnAudienceUpdate (global::Com.Torvarel.Collect.Attribute.AudienceAttribute? p0, global::Com.Torvarel.Collect.Attribute.AudienceAttribute? p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='BadgeUpdateListener']"
	[Register ("com/tealium/collect/listeners/BadgeUpdateListener", "", "Com.Tealium.Collect.Listeners.IBadgeUpdateListenerInvoker")]
	public interface IBadgeUpdateListener : global::Com.Torvarel.Collect.Listeners.ICollectUpdateListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='BadgeUpdateListener']/method[@name='onBadgeUpdate' and count(parameter)=2 and parameter[1][@type='com.tealium.collect.attribute.BadgeAttribute'] and parameter[2][@type='com.tealium.collect.attribute.BadgeAttribute']]"
		[Register ("onBadgeUpdate", "(Lcom/tealium/collect/attribute/BadgeAttribute;Lcom/tealium/collect/attribute/BadgeAttribute;)V", "GetOnBadgeUpdate_Lcom_tealium_collect_attribute_BadgeAttribute_Lcom_tealium_collect_attribute_BadgeAttribute_Handler:Com.Tealium.Collect.Listeners.IBadgeUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnBadgeUpdate (global::Com.Torvarel.Collect.Attribute.BadgeAttribute? p0, global::Com.Torvarel.Collect.Attribute.BadgeAttribute? p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='DateUpdateListener']"
	[Register ("com/tealium/collect/listeners/DateUpdateListener", "", "Com.Tealium.Collect.Listeners.IDateUpdateListenerInvoker")]
	public interface IDateUpdateListener : global::Com.Torvarel.Collect.Listeners.ICollectUpdateListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='DateUpdateListener']/method[@name='onDateUpdate' and count(parameter)=2 and parameter[1][@type='com.tealium.collect.attribute.DateAttribute'] and parameter[2][@type='com.tealium.collect.attribute.DateAttribute']]"
		[Register ("onDateUpdate", "(Lcom/tealium/collect/attribute/DateAttribute;Lcom/tealium/collect/attribute/DateAttribute;)V", "GetOnDateUpdate_Lcom_tealium_collect_attribute_DateAttribute_Lcom_tealium_collect_attribute_DateAttribute_Handler:Com.Tealium.Collect.Listeners.IDateUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnDateUpdate (global::Com.Torvarel.Collect.Attribute.DateAttribute? p0, global::Com.Torvarel.Collect.Attribute.DateAttribute? p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='FlagUpdateListener']"
	[Register ("com/tealium/collect/listeners/FlagUpdateListener", "", "Com.Tealium.Collect.Listeners.IFlagUpdateListenerInvoker")]
	public interface IFlagUpdateListener : global::Com.Torvarel.Collect.Listeners.ICollectUpdateListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='FlagUpdateListener']/method[@name='onFlagUpdate' and count(parameter)=2 and parameter[1][@type='com.tealium.collect.attribute.FlagAttribute'] and parameter[2][@type='com.tealium.collect.attribute.FlagAttribute']]"
		[Register ("onFlagUpdate", "(Lcom/tealium/collect/attribute/FlagAttribute;Lcom/tealium/collect/attribute/FlagAttribute;)V", "GetOnFlagUpdate_Lcom_tealium_collect_attribute_FlagAttribute_Lcom_tealium_collect_attribute_FlagAttribute_Handler:Com.Tealium.Collect.Listeners.IFlagUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnFlagUpdate (global::Com.Torvarel.Collect.Attribute.FlagAttribute? p0, global::Com.Torvarel.Collect.Attribute.FlagAttribute? p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='MetricUpdateListener']"
	[Register ("com/tealium/collect/listeners/MetricUpdateListener", "", "Com.Tealium.Collect.Listeners.IMetricUpdateListenerInvoker")]
	public interface IMetricUpdateListener : global::Com.Torvarel.Collect.Listeners.ICollectUpdateListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='MetricUpdateListener']/method[@name='onMetricUpdate' and count(parameter)=2 and parameter[1][@type='com.tealium.collect.attribute.MetricAttribute'] and parameter[2][@type='com.tealium.collect.attribute.MetricAttribute']]"
		[Register ("onMetricUpdate", "(Lcom/tealium/collect/attribute/MetricAttribute;Lcom/tealium/collect/attribute/MetricAttribute;)V", "GetOnMetricUpdate_Lcom_tealium_collect_attribute_MetricAttribute_Lcom_tealium_collect_attribute_MetricAttribute_Handler:Com.Tealium.Collect.Listeners.IMetricUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnMetricUpdate (global::Com.Torvarel.Collect.Attribute.MetricAttribute? p0, global::Com.Torvarel.Collect.Attribute.MetricAttribute? p1);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='PropertyUpdateListener']"
	[Register ("com/tealium/collect/listeners/PropertyUpdateListener", "", "Com.Tealium.Collect.Listeners.IPropertyUpdateListenerInvoker")]
	public interface IPropertyUpdateListener : global::Com.Torvarel.Collect.Listeners.ICollectUpdateListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tealium.collect.listeners']/interface[@name='PropertyUpdateListener']/method[@name='onPropertyUpdate' and count(parameter)=2 and parameter[1][@type='com.tealium.collect.attribute.PropertyAttribute'] and parameter[2][@type='com.tealium.collect.attribute.PropertyAttribute']]"
		[Register ("onPropertyUpdate", "(Lcom/tealium/collect/attribute/PropertyAttribute;Lcom/tealium/collect/attribute/PropertyAttribute;)V", "GetOnPropertyUpdate_Lcom_tealium_collect_attribute_PropertyAttribute_Lcom_tealium_collect_attribute_PropertyAttribute_Handler:Com.Tealium.Collect.Listeners.IPropertyUpdateListenerInvoker, CalriZa.Platform.Android")]
		void OnPropertyUpdate (global::Com.Torvarel.Collect.Attribute.PropertyAttribute? p0, global::Com.Torvarel.Collect.Attribute.PropertyAttribute? p1);

	}

}
#pragma warning restore 1591
