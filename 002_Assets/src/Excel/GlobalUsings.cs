// ReadyState and ShooterSceneLoadingMission name these rows without `using Jalrinor.Excel`.
global using ItemInfo = Jalrinor.Excel.ItemInfo;
global using MissionInfo = Jalrinor.Excel.MissionInfo;
global using SkillInfo = Jalrinor.Excel.SkillInfo;
global using TaskInfo = Jalrinor.Excel.TaskInfo;
global using WeaponInfo = Jalrinor.Excel.WeaponInfo;
