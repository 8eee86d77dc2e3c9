// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have: only the
// members the game calls. There is no store here, so IsTrialMode answers true (the unpaid trial);
// nothing in the program sets it, only a test's own call may. There is no system overlay, so
// IsVisible is false. Sign-in signs a local profile in for each connected pad, and the storage
// selector has one device and completes at once.
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; internal set; } = true;

        public static bool IsVisible { get { return false; } }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
            {
                if (GamePad.GetState(index).IsConnected && Gamer.SignedInGamers[index] == null)
                    Gamer.SignedInGamers.Gamers[(int)index] = new SignedInGamer();
            }
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageDevice());
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamer : Gamer
    {
    }

    public class SignedInGamerCollection
    {
        internal readonly SignedInGamer[] Gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index] { get { return Gamers[(int)index]; } }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
