// AUTO-GENERATED FILE. DO NOT MODIFY.

public static class GPGSIds { 
   /// <summary>
   /// Leaderboard id strings for the game services; the comment under each one names its
   /// leaderboard. The file header asks that this file not be edited by hand.
   /// </summary>
   public const string leaderboard_jumping_pet = "LEADERBOARD_ID_JUMPING_PET"; 
   // Constant for: Jumping Pet 
  
   public const string leaderboard_clash_of_pets = "LEADERBOARD_ID_CLASH_OF_PETS"; 
   // Constant for: Clash of Pets 
  
   public const string leaderboard_tap_the_color = "LEADERBOARD_ID_TAP_THE_COLOR"; 
   // Constant for: Tap the Color 
  
   public const string leaderboard_catch_the_cake = "LEADERBOARD_ID_CATCH_THE_CAKE"; 
   // Constant for: Catch the Cake 
  
   public const string leaderboard_flappy_pet = "LEADERBOARD_ID_FLAPPY_PET"; 
   // Constant for: Flappy Pet 
  
   public const string leaderboard_catch_the_pet = "LEADERBOARD_ID_CATCH_THE_PET"; 
   // Constant for: Catch the Pet 
  
   public const string leaderboard_snake_game = "LEADERBOARD_ID_SNAKE_GAME"; 
   // Constant for: Snake Game 
  
   public const string leaderboard_pet_vs_spikes = "LEADERBOARD_ID_PET_VS_SPIKES"; 
   // Constant for: Pet vs Spikes 
  
   public const string leaderboard_balloon_popper = "LEADERBOARD_ID_BALLOON_POPPER"; 
   // Constant for: Balloon Popper 
}
