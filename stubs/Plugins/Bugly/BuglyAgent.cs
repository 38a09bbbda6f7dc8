// Stand-in for the Bugly crash-report plug-in: logs what it is given.
