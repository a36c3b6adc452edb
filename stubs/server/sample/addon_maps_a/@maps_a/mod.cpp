name = "Maps A (JustSyncArmA sample)";
version = "1.2";
