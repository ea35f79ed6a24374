/// <summary>
/// Collection scope: friends is zero and global is one.
/// </summary>
public enum GPCollectionType {
	GLOBAL = 1,
	FRIENDS = 0
}
