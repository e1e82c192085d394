/// <summary>
/// Design churn steps of a player's first session, in the order a player reaches them; the number
/// in each name is the step's place in that order. Each is logged once per device.
/// </summary>
public enum AnalyticsDesignChurns {
    DC_10_Game_Started = 10,
    DC_20_Loading_Data = 20,
    DC_30_Loading_Data_Completed = 30,
    DC_110_Home_Scene = 110,
    DC_120_Chest_Presented = 120,
    DC_130_Chest_Opened = 130,
    DC_140_Level_Up_Presented = 140,
    DC_150_Level_Up_Completed = 150,
    DC_160_Home_Training_Match_2_By_3_Is_Tapped = 160,
    DC_240_Home_Training_Match_3_By_3_Is_Tapped = 240
}

public enum AnalyticsChestState {
    Unlocked,
    SpeedUp,
    Open
}

/// <summary>
/// Source: the player gains the resource; Sink: the player spends it.
/// </summary>
public enum AnalyticsFlowType {
    Source,
    Sink
}

public enum AnalyticsCurrencyType {
    Gold,
    Gems,
    Chest,
    Card
}

/// <summary>
/// What a resource was gained or spent on.
/// </summary>
public enum AnalyticsResourceItemType {
    GemsPurchased,
    GoldPurchased,
    ChestPurchased,
    CardPurchased,
    ChestSpeedUp
}

public enum AnalyticsItemType {
    Gems
}

public enum AnalyticsCartType {
    Shop
}

public enum AnalyticsGuildChallengeType {
    FBFriend,
    GuildMember
}
