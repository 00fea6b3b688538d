/*
 * Holds one shared game config; each assignment stores it and then runs its InitData and
 * InitAndroidConfig, so assigning null throws.
 */
using UnityEngine;
using RenbeRio.Helper;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    public static class InitModel 
    {
        public static BaseGameConfig GameConfigInstance
        {
            get { return _gameConfig; }
            set
            {
                _gameConfig = value;
                _gameConfig.InitData();
                _gameConfig.InitAndroidConfig();
            }
        }

        private static BaseGameConfig _gameConfig = null;
    }
}
