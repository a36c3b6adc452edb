name = "Maps B (JustSyncArmA sample)";
version = "2.0";
