// Stand-in for XNA's Microsoft.Xna.Framework.Net, which MonoGame does not have.
// Game1.SaveLoadUpdate.cs only names the namespace, so it stays empty.
namespace Microsoft.Xna.Framework.Net
{
}
