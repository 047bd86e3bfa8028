/*
 * Kinds of contact detail: address, e-mail, phone, organization, relationship and messaging
 * service. Each list ends in Other for anything not listed.
 */
namespace NorneRix.Framework
{
	public enum AddressType
	{
		Home,
		Work,
		Other
	}

	public enum EmailType
	{
		Home,
		Work,
		Other
	}

	public enum PhoneType
	{
		Home,
		HomeFax,
		Work,
		WorkFax,
		Pager,
		Mobile,
		Other
	}

	public enum OrganizationType
	{
		Work,
		Other
	}

	public enum RelationshipType
	{
		SignificantOther,
		Child,
		Other
	}

	public enum InstantMessagingService
	{
		Aim,
		Msn,
		Yahoo,
		Jabber,
		Icq,
		Google,
		Skype,
		Other
	}
}
