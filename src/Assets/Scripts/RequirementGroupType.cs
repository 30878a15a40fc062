public enum RequirementGroupType
{
	And,
	Or
}
