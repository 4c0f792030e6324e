/*
 * Game-wide enums. GameLanguage and GameQuality are saved by number, so their order is fixed.
 */
public enum SkinTier { Tier1, Tier2, Tier3, Tier4 }

public enum GameState { Ready, Playing, Result, Home, Died, Continue }

public enum GameMode { Normal, Challenge }

public enum GameLanguage { English, Korean, ChineseSimplified, ChineseTraditional, Japanese, French, German, Spanish, Portugues, Italian, Russian, Arabic }

public enum GameQuality { Best, Medium, Low, Lowest }

public enum QuickItemType { Value, Free }

public enum TransformAxis { X, Y, Z }
