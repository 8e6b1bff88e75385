/*
 * Holds one backup storage location's identity, type, name, path, credentials and properties as a
 * serializable data contract, and saves or removes it through an agent. Save asks the agent
 * whether the id exists, then either updates the location or adds it and keeps the id the agent
 * returns. Delete removes the location by id and resets the id. Serialization callbacks copy the
 * property list into the older dictionary before writing, and rebuild the list from that
 * dictionary when a stream lacks one. Locations sort by path, or by name when the path is empty.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;

namespace SybeVan.ImageManager.Interface
{
	[Serializable()]
	[DataContract()]
	public class Location :
		IIdentity,
		IUpdatable,
		IDeletable,
		System.IComparable,
		System.IComparable<Location>,
		IPropertyList
	{
		/// <summary>
		/// Only the IAgent constructor sets this; without it, Save and Delete throw
		/// NotSupportedException.
		/// </summary>
		IAgent m_agent = null;

		#region Member variables
		private Guid m_id = Guid.Empty;
		private LocationType m_type;
		private string m_name = string.Empty;
		private string m_path = string.Empty;
		private NetworkCredential m_credentials;
		[Obsolete("Replaced by PropertyList")]
		private Dictionary<string, object> m_properties = new Dictionary<string, object>();
		/// <summary>
		/// Marked optional so streams written without the list still deserialize; OnDeserialized
		/// then builds it.
		/// </summary>
		[OptionalField()]
		private PropertyList m_propertyList = new PropertyList();
		#endregion

		#region Constructors
		public Location()
		{ }

		public Location(IAgent agent)
		{
			if (agent == null) {
				throw new ArgumentNullException(
					string.Format("{0}({1})", GetType().Name, "agent"));
			}
			m_agent = agent;
		}
		#endregion

		#region Accessors
		[DataMember()]
		public Guid Id {
			get { return this.m_id; }
			set { m_id = value; }
		}

		[DataMember()]
		public LocationType Type {
			get { return m_type; }
			set { m_type = value; }
		}

		[DataMember()]
		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}

		[DataMember()]
		public string Path {
			get { return m_path; }
			set { m_path = value; }
		}

		[DataMember()]
		public NetworkCredential Credentials {
			get { return m_credentials; }
			set { m_credentials = value; }
		}

		/// <summary>
		/// Properties to identify how to access this device.
		/// </summary>
		[DataMember()]
		public PropertyList Properties {
			get { return m_propertyList; }
			set { m_propertyList = value; }
		}

		// IPropertyList Members
		public object this[string propertyName] {
			get { return this.m_propertyList[propertyName]; }
			set { this.m_propertyList[propertyName] = value; }
		}

		/// <summary>
		/// Returns the number of items in this property list.
		/// </summary>
		public int PropertyCount {
			get { return m_propertyList.Count; }
		}

		/// <summary>
		/// Determines if the specified property exists in the property list.
		/// </summary>
		public bool PropertyExists(string propertyName) {
			return m_propertyList.Contains(propertyName);
		}

		/// <summary>
		/// See PropertyList.
		/// </summary>
		public T FindProperty<T>(string propertyName, T defaultValue) {
			return m_propertyList.Find<T>(propertyName, defaultValue);
		}
		#endregion

		#region Persistence methods
		public bool IsNew {
			get { return m_id == System.Guid.Empty; }
		}

		public void Save()
		{
			// The calling method's name, read from the stack frame, goes into the exception
			// message.
			AssertAgentIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);
			// Add versus update is decided by the agent's answer, not by IsNew.
			if (m_agent.LocationExists(m_id)) {
				m_agent.UpdateLocation(this);
			} else {
				m_id = m_agent.AddLocation(this);
			}
		}

		public void Delete()
		{
			AssertAgentIsNotNull(new System.Diagnostics.StackFrame().GetMethod().Name);
			m_agent.RemoveLocation(m_id);
			// Resetting the id makes IsNew true again, so a later Save goes through the agent's
			// existence check again.
			m_id = System.Guid.Empty;
		}

		void AssertAgentIsNotNull(string callingMethodName) {
			if (m_agent == null) {
				throw new System.NotSupportedException(string.Format("Agent is null. {0}() is a client-side-only method.", callingMethodName));
			}
		}
		#endregion

		// Manual properties are serialized when the stream starts serializing this instance.
		[OnSerializing()]
		void OnSerializing(StreamingContext streamingContext)
		{
			if (m_agent == null) {
				m_properties = null; // Don't serialize manual properties in final form, as this object should never be serialized once in its final form.
				return;
			}
			// Clearing first matters because Add throws on a key left from an earlier
			// serialization.
			m_properties.Clear();
			foreach (PropertyItem propertyItem in m_propertyList) {
				m_properties.Add(propertyItem.Name, propertyItem.Value);
			}
		}
		// Serialization no longer uses manual properties.
		[OnDeserializing()]
		void OnDeserializing(StreamingContext streamingContext)
		{
			// Nulling the list lets OnDeserialized tell whether the stream actually carried one.
			m_propertyList = null;
		}
		// If manual properties exists (because it's an older version of the API), it's converted to the new property list.
		[OnDeserialized()]
		void OnDeserialized(StreamingContext streamingContext)
		{
			// This recreates the dictionary that OnSerializing nulls when there is no agent, or
			// that a stream never carried.
			if (m_properties == null) {
				m_properties = new Dictionary<string, object>();
			}
			if (m_propertyList == null) {
				m_propertyList = new PropertyList();
				// For example, a stream with only the dictionary {"Port": 21} yields a list with
				// one property, Port = 21.
				foreach (KeyValuePair<string, object> kvp in m_properties) {
					m_propertyList[kvp.Key] = kvp.Value;
				}
			}
		}

		#region IComparable
		public int CompareTo(object other)
		{
			// A non-Location argument throws InvalidCastException.
			return CompareTo((Location)other);
		}

		public int CompareTo(Location other)
		{
			// For example, a location with an empty path and the name "B", compared with one whose
			// path is "A", compares "B" with "A" and returns a positive value.
			string local_pathNameSpace = m_path != string.Empty ? m_path : m_name;
			string other_pathNameSpace = other.m_path != string.Empty ? other.m_path : other.m_name;
			return local_pathNameSpace.CompareTo(other_pathNameSpace);
		}
		#endregion
	}
}
// namespace SybeVan.ImageManager.Interface
