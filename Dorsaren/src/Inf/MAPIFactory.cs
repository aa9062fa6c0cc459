/*
 * Creates COM objects for Redemption types by mapping each supported type to a ProgID under a
 * fixed prefix, then instantiating it through late binding. CreateNewObject asks the private
 * mapper for the name. An unsupported type gets an empty string, which becomes an
 * ArgumentException before any object creation is tried.
 */
using System;
using Redemption;

namespace Dorsaren.Inf {
	public class MAPIFactory {

		private const string namespacePrefix = "DorsarenMAPI2.";
		
		public static object CreateNewObject(Type objectType) {
			string OLObjectName = GetCustomizedTypeNameFromType(objectType);
			if(String.IsNullOrEmpty(OLObjectName)) {
				throw new ArgumentException("couldn't match one of redemption types to custom type");
			}
			
			// CreateObject throws when no class is registered under the ProgID.
			return Microsoft.VisualBasic.Interaction.CreateObject(OLObjectName, "");
		}

		/// <summary>
		/// Returns the prefixed name for one of sixteen supported types, or an empty string
		/// otherwise.
		/// </summary>
		private static string GetCustomizedTypeNameFromType(Type type) {
			// Each match appends a class name, e.g. SafeMailItem gives
			// "DorsarenMAPI2.MySafeMailItem".
			string retVal = namespacePrefix;
			// Type.Equals needs an exact match, so a derived type falls through to the empty
			// result.
			if(type.Equals(typeof(SafeMailItem))){
				retVal += "MySafeMailItem";
			}
			else if(type.Equals(typeof(RDOSession))) {
				retVal += "MyRDOSession";
			}
			else if(type.Equals(typeof(SafeAppointmentItem))) {
				retVal += "MySafeAppointmentItem";
			}
			else if(type.Equals(typeof(SafeMeetingItem))) {
				retVal += "MySafeMeetingItem";
			}
			else if(type.Equals(typeof(SafeContactItem))) {
				retVal += "MySafeContactItem";
			}
			else if(type.Equals(typeof(SafeTaskItem))) {
				retVal += "MySafeTaskItem";
			}
			else if(type.Equals(typeof(SafeJournalItem))) {
				retVal += "MySafeJournalItem";
			}
			else if(type.Equals(typeof(SafePostItem))) {
				retVal += "MySafePostItem";
			}
			else if(type.Equals(typeof(MAPIUtils))) {
				retVal += "MyMAPIUtils";
			}
			else if(type.Equals(typeof(MAPIFolder))) {
				retVal += "MyMAPIFolder";
			}
			else if(type.Equals(typeof(SafeCurrentUser))) {
				retVal += "MySafeCurrentUser";
			}
			else if(type.Equals(typeof(SafeDistList))) {
				retVal += "MySafeDistList";
			}
			else if(type.Equals(typeof(AddressLists))) {
				retVal += "MyAddressLists";
			}
			else if(type.Equals(typeof(MAPITable))) {
				retVal += "MyMAPITable";
			}
			else if(type.Equals(typeof(SafeReportItem))) {
				retVal += "MySafeReportItem";
			}
			else if(type.Equals(typeof(SafeInspector))) {
				retVal += "MySafeInspector";
			}
			// An unchanged prefix means no branch matched; returning empty rather than the bare
			// prefix lets CreateNewObject catch the miss with IsNullOrEmpty.
			if(!retVal.Equals(namespacePrefix)) {
				return retVal;
			}
			return String.Empty;
		}
	}
}
