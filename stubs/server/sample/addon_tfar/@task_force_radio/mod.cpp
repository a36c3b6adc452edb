name = "Task Force Radio (JustSyncArmA sample)";
version = "1.0.330";
