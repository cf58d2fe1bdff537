/// <summary>The enemy's states, keys of Enemy.dic.</summary>
public enum EnemyType { Idle, Move, Jump, Attack, Coma, Die }

/// <summary>How an enemy behaves: Lv1 patrols, Lv3 jumps, the others shoot (Lv6 also jumps).</summary>
public enum EnemyLv { Lv1, Lv2, Lv3, lv4, Lv5, Lv6 }

/// <summary>The eight levels; Lv1 is level number 1.</summary>
public enum LvType { Lv1, Lv2, Lv3, Lv4, Lv5, Lv6, Lv7, Lv8 }

public enum playerType { IDLE, WALK, JUMP, DOWN }

public enum petType { Fly, Walk }

public enum cardType { Pet, Food, Medicine }

public enum propType { Food, Medicine }

/// <summary>The four shop entries.</summary>
public enum ItemType { type1, type2, type3, type4 }

/// <summary>The ad SeeUI shows: the interstitial or the rewarded video.</summary>
public enum advType { Inter, Vidoe }
