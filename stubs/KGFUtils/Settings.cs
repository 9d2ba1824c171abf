// Placeholder for the KGFUtils library (not the library itself): webmoregames.cs names its Settings
// namespace and uses nothing from it.
namespace KGFUtils.Settings
{
}
