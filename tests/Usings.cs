global using System;
global using System.Collections.Generic;
global using System.Data;
global using System.Linq;
global using Xunit;
global using Bralerio.AppServices.IBridge.VMGold.NL;
global using Bralerio.AppServices.MediatorBridge.VMGold.NL;
global using Bralerio.Shared.VMGold.NL;
global using static Store;
