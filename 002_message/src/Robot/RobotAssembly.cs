using System.Runtime.CompilerServices;

// The robot's start (robot/) creates the bots through RobotRegister and reads CommandLine.
[assembly: InternalsVisibleTo("Robot")]
