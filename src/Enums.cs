public enum RewardType
{
    Gold,
    Money
}

public enum FuelDeduct
{
    Three_x,
    Five_x,
    Seven_x
}

/// <summary>
/// Saved as 1 to 3 in this order.
/// </summary>
public enum Rank
{
    Bronze,
    Sliver,
    Golden
}

public enum CurrentSide
{
    mid,
    Right
}
