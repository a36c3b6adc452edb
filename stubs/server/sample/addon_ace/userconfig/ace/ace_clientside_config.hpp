// ACE client-side settings (JustSyncArmA sample addon)
// The profile-name dialog replaces the next line with the chosen name.
ACE_IDENTITY John Doe
