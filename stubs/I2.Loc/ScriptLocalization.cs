// Stand-in for I2 Localization's generated ScriptLocalization: one property per term the game reads, each asking LocalizationManager for its text.
namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string AbilityPurchaseGems { get { return LocalizationManager.GetTranslation("AbilityPurchaseGems"); } }
        public static string AbilityPurchaseRP { get { return LocalizationManager.GetTranslation("AbilityPurchaseRP"); } }
        public static string ArmoredPawn_Description { get { return LocalizationManager.GetTranslation("ArmoredPawn_Description"); } }
        public static string Biological { get { return LocalizationManager.GetTranslation("Biological"); } }
        public static string Blue { get { return LocalizationManager.GetTranslation("Blue"); } }
        public static string Boss_Description { get { return LocalizationManager.GetTranslation("Boss_Description"); } }
        public static string Boss_Flier_Description { get { return LocalizationManager.GetTranslation("Boss_Flier_Description"); } }
        public static string Electrical { get { return LocalizationManager.GetTranslation("Electrical"); } }
        public static string ElementalDetails { get { return LocalizationManager.GetTranslation("ElementalDetails"); } }
        public static string Energy { get { return LocalizationManager.GetTranslation("Energy"); } }
        public static string Fast_Flier_Description { get { return LocalizationManager.GetTranslation("Fast_Flier_Description"); } }
        public static string Fire { get { return LocalizationManager.GetTranslation("Fire"); } }
        public static string Frost { get { return LocalizationManager.GetTranslation("Frost"); } }
        public static string FrostBoss_Description { get { return LocalizationManager.GetTranslation("FrostBoss_Description"); } }
        public static string Game_Over { get { return LocalizationManager.GetTranslation("Game_Over"); } }
        public static string Gold { get { return LocalizationManager.GetTranslation("Gold"); } }
        public static string Green { get { return LocalizationManager.GetTranslation("Green"); } }
        public static string Light_Blue { get { return LocalizationManager.GetTranslation("Light_Blue"); } }
        public static string Magnetron_Description { get { return LocalizationManager.GetTranslation("Magnetron_Description"); } }
        public static string Orange { get { return LocalizationManager.GetTranslation("Orange"); } }
        public static string Paused { get { return LocalizationManager.GetTranslation("Paused"); } }
        public static string Pawn_Description { get { return LocalizationManager.GetTranslation("Pawn_Description"); } }
        public static string Pawn_Flier_Description { get { return LocalizationManager.GetTranslation("Pawn_Flier_Description"); } }
        public static string Physical { get { return LocalizationManager.GetTranslation("Physical"); } }
        public static string Planet_Boss_Count { get { return LocalizationManager.GetTranslation("Planet_Boss_Count"); } }
        public static string Planet_Cleared { get { return LocalizationManager.GetTranslation("Planet_Cleared"); } }
        public static string Planet_Enemy_Count { get { return LocalizationManager.GetTranslation("Planet_Enemy_Count"); } }
        public static string Planet_Wave_Count { get { return LocalizationManager.GetTranslation("Planet_Wave_Count"); } }
        public static string Purple { get { return LocalizationManager.GetTranslation("Purple"); } }
        public static string Rating { get { return LocalizationManager.GetTranslation("Rating"); } }
        public static string Red { get { return LocalizationManager.GetTranslation("Red"); } }
        public static string Research_Level_Info { get { return LocalizationManager.GetTranslation("Research_Level_Info"); } }
        public static string Research_Level_Info_Maxed { get { return LocalizationManager.GetTranslation("Research_Level_Info_Maxed"); } }
        public static string Research_Purchase_RP { get { return LocalizationManager.GetTranslation("Research_Purchase_RP"); } }
        public static string Research_Reward { get { return LocalizationManager.GetTranslation("Research_Reward"); } }
        public static string Review { get { return LocalizationManager.GetTranslation("Review"); } }
        public static string Runner_Description { get { return LocalizationManager.GetTranslation("Runner_Description"); } }
        public static string Sapper_Description { get { return LocalizationManager.GetTranslation("Sapper_Description"); } }
        public static string Save_Warn { get { return LocalizationManager.GetTranslation("Save_Warn"); } }
        public static string StarLevel_Req { get { return LocalizationManager.GetTranslation("StarLevel_Req"); } }
        public static string Star_Req { get { return LocalizationManager.GetTranslation("Star_Req"); } }
        public static string Store_Purchase_RP { get { return LocalizationManager.GetTranslation("Store_Purchase_RP"); } }
        public static string Tank_Description { get { return LocalizationManager.GetTranslation("Tank_Description"); } }
        public static string TheRequest { get { return LocalizationManager.GetTranslation("TheRequest"); } }
        public static string Tough_Flier_Description { get { return LocalizationManager.GetTranslation("Tough_Flier_Description"); } }
        public static string Up_Next { get { return LocalizationManager.GetTranslation("Up_Next"); } }
        public static string Victory_ { get { return LocalizationManager.GetTranslation("Victory_"); } }
        public static string Void { get { return LocalizationManager.GetTranslation("Void"); } }
        public static string Wave_Cleared { get { return LocalizationManager.GetTranslation("Wave_Cleared"); } }
        public static string Wave_Reward { get { return LocalizationManager.GetTranslation("Wave_Reward"); } }
        public static string Wave_Start { get { return LocalizationManager.GetTranslation("Wave_Start"); } }
        public static string White { get { return LocalizationManager.GetTranslation("White"); } }
        public static string Yellow { get { return LocalizationManager.GetTranslation("Yellow"); } }
    }
}
