/// <summary>
/// Tags a recipe component asks for and a crafting item carries (CraftingRecipeComponent.tags);
/// matched by name. Stored by number, so append new tags at the end.
/// </summary>
public enum RecipeComponentTag
{
}
