// Namespace of the object extensions that SetUISelectionAction and SetUnitNameAction import. The
// extensions themselves (GetGameObject, GetOrFindComponent) live in the global ObjectExtensions, so
// every caller reaches them with or without this using.
namespace LansaTor
{
}
