/*
 * Contract for a database upgrade step: a version label plus an Update action that applies it.
 */
using System;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
    public interface IDatabaseUpgrade
    {
        string Version { get;  }
        void Update();
    }
}
