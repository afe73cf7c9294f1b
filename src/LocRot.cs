// A location and rotation (euler angles); the tree addon's TreeLocRot is the same thing.
global using LocRot = AddTreesAddon.TreeLocRot;
