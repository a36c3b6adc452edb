name = "ace (JustSyncArmA sample)";
version = "3.12.6";
