/// <summary>
/// Extra mark kinds; their values index Player's extra mark counts.
/// </summary>
public enum EExtraMarkType { mark, scatter, wild, bonus }
