-- The game's data tables (Jalrinor.Excel: table = class, column = public field), run once into shooter.db.
CREATE TABLE DbInfo (key TEXT PRIMARY KEY, value TEXT);
INSERT INTO DbInfo VALUES ('version', '1');

CREATE TABLE ItemInfo (ID TEXT PRIMARY KEY, name TEXT, icon TEXT, count INTEGER, count_limit INTEGER DEFAULT 0, price TEXT DEFAULT '', price_count INTEGER DEFAULT 0, tips TEXT DEFAULT '');
INSERT INTO ItemInfo (ID, name, icon, count, count_limit, price, price_count) VALUES
('item01', 'Bucks', 'UI/All0.money_02', 50, 0, 'item01', 0),
('item02', 'Gold', 'UI/All0.gold_01', 3000, 0, 'item02', 0),
('item03', 'Energy', 'UI/All0.power_02', 30, 30, 'item01', 10),
('energy_slot', 'Extra Slot', 'UI/All0.power_01', 0, 1, 'item01', 60),
('free_roll', 'Free Spin', 'UI/All0.lottery_01', 1, 1, '', 0),
('gold_roll', 'Gold Spin', 'UI/All0.lottery_02', 0, 0, 'item02', 500),
('card01', 'Card A', 'UI/All0.card_01', 0, 0, '', 0), ('card02', 'Card B', 'UI/All0.card_02', 0, 0, '', 0),
('card03', 'Card C', 'UI/All0.card_03', 0, 0, '', 0), ('card04', 'Card D', 'UI/All0.card_04', 0, 0, '', 0),
('Fragment1', 'Rifle Fragment', 'UI/All0.fragment_01', 0, 0, '', 0), ('Fragment2', 'Sniper Fragment', 'UI/All0.fragment_02', 0, 0, '', 0),
('Fragment3', 'Bronze Fragment', 'UI/All0.fragment_03', 0, 0, '', 0), ('Fragment4', 'Silver Fragment', 'UI/All0.fragment_04', 0, 0, '', 0),
('Fragment5', 'Gold Fragment', 'UI/All0.fragment_05', 0, 0, '', 0), ('Fragment6', 'Elite Fragment', 'UI/All0.fragment_06', 0, 0, '', 0),
('part_frag_att', 'Barrel Part', 'UI/All0.part_01', 5, 0, '', 0), ('part_frag_cri', 'Trigger Part', 'UI/All0.part_02', 5, 0, '', 0),
('part_frag_rld', 'Magazine Part', 'UI/All0.part_03', 5, 0, '', 0), ('part_frag_acc', 'Scope Part', 'UI/All0.part_04', 5, 0, '', 0),
('WeaponInfo_01', 'M4 Carbine', 'UI/All0.gun_01', 1, 0, 'item02', 0), ('WeaponInfo_02', 'M24 Sniper', 'UI/All0.gun_02', 1, 0, 'item02', 0),
('WeaponInfo_03', 'AK Assault', 'UI/All0.gun_03', 0, 0, 'item02', 3000), ('WeaponInfo_04', 'SVD Marksman', 'UI/All0.gun_04', 0, 0, 'item01', 120),
('WeaponInfo_05', 'MG Heavy', 'UI/All0.gun_05', 0, 0, 'Fragment1', 20), ('WeaponInfo_06', 'Barrett', 'UI/All0.gun_06', 0, 0, 'Fragment2', 20),
('SkillInfo_01', 'Medkit', 'UI/All0.skill_01', 3, 0, 'item02', 300), ('SkillInfo_02', 'Grenade', 'UI/All0.skill_02', 3, 0, 'item02', 300),
('SkillInfo_03', 'Air Strike', 'UI/All0.skill_03', 1, 0, 'item01', 5),
('SkillInfo_05', 'Tough Skin', 'UI/All0.skill_05', 0, 0, 'item02', 400), ('SkillInfo_06', 'Hollow Points', 'UI/All0.skill_06', 0, 0, 'item02', 400),
('SkillInfo_07', 'Bounty', 'UI/All0.skill_07', 0, 0, 'item02', 300), ('SkillInfo_08', 'Scavenger', 'UI/All0.skill_08', 0, 0, 'item02', 300),
('SkillInfo_09', 'Veteran', 'UI/All0.skill_09', 0, 0, 'item02', 300), ('SkillInfo_10', 'Energy Extra', 'UI/All0.skill_10', 0, 0, 'item02', 0),
('SkillInfo_11', 'Spare Medkit', 'UI/All0.skill_11', 0, 0, 'item02', 300), ('SkillInfo_12', 'Spare Grenade', 'UI/All0.skill_12', 0, 0, 'item02', 300),
('SkillInfo_13', 'Spare Air Strike', 'UI/All0.skill_13', 0, 0, 'item01', 3),
('package_01', 'Starter Pack', 'UI/All0.package_01', 0, 0, 'item01', 30), ('package_02', 'Soldier Pack', 'UI/All0.package_02', 0, 0, 'item01', 80),
('chest01', 'Supply Chest', 'UI/All0.chest_01', 0, 0, 'item02', 1000);

CREATE TABLE WeaponInfo (ID TEXT PRIMARY KEY, name TEXT, icon_id TEXT, type INTEGER, power_init INTEGER, power_up_percent REAL, dmg_range REAL, cart INTEGER,
  dmgList TEXT, criList TEXT, rldList TEXT, accList TEXT, dmgExtraList TEXT, up_price INTEGER, up_option_price INTEGER, quick_price INTEGER, up_time INTEGER,
  special_price INTEGER, special_price_tye TEXT, limit_level INTEGER, limit_price_type TEXT, limit_price_count INTEGER, download_url TEXT DEFAULT '',
  dmgLevel INTEGER DEFAULT 0, criLevel INTEGER DEFAULT 0, rldLevel INTEGER DEFAULT 0, accLevel INTEGER DEFAULT 0, isOwned INTEGER DEFAULT 0,
  isNewUnlock INTEGER DEFAULT 0, isSpecialSale INTEGER DEFAULT 0, isSpecialSaled INTEGER DEFAULT 0, limit_unlocked INTEGER DEFAULT 0);
INSERT INTO WeaponInfo (ID, name, icon_id, type, power_init, power_up_percent, dmg_range, cart, dmgList, criList, rldList, accList, dmgExtraList,
  up_price, up_option_price, quick_price, up_time, special_price, special_price_tye, limit_level, limit_price_type, limit_price_count, isOwned, isNewUnlock) VALUES
('WeaponInfo_01', 'M4 Carbine', 'UI/All0.gun_01', 1, 100, 0.05, 0.1, 30, '40,46,52,58,64,70', '5,7,9,11,13,15', '2.5,2.3,2.1,1.9,1.7,1.5', '50,58,66,74,82,90', '0,2,4,6,8,10', 1, 200, 5, 60, 0, 'item01', 1, 'item01', 0, 1, 0),
('WeaponInfo_02', 'M24 Sniper', 'UI/All0.gun_02', 2, 120, 0.05, 0.05, 5, '150,170,190,210,230,250', '20,24,28,32,36,40', '3.5,3.3,3.1,2.9,2.7,2.5', '80,83,86,89,92,95', '0,5,10,15,20,25', 1, 250, 5, 60, 0, 'item01', 1, 'item01', 0, 1, 0),
('WeaponInfo_03', 'AK Assault', 'UI/All0.gun_03', 1, 180, 0.05, 0.1, 30, '60,68,76,84,92,100', '6,8,10,12,14,16', '2.4,2.2,2.0,1.8,1.6,1.4', '45,53,61,69,77,85', '0,3,6,9,12,15', 2, 400, 8, 120, 2000, 'item02', 3, 'item01', 40, 0, 1),
('WeaponInfo_04', 'SVD Marksman', 'UI/All0.gun_04', 2, 200, 0.05, 0.05, 10, '200,225,250,275,300,325', '22,26,30,34,38,42', '3.0,2.8,2.6,2.4,2.2,2.0', '82,85,88,91,94,97', '0,6,12,18,24,30', 2, 500, 8, 120, 80, 'item01', 4, 'item01', 50, 0, 1),
('WeaponInfo_05', 'MG Heavy', 'UI/All0.gun_05', 1, 260, 0.05, 0.15, 100, '80,90,100,110,120,130', '4,6,8,10,12,14', '4.0,3.7,3.4,3.1,2.8,2.5', '35,43,51,59,67,75', '0,4,8,12,16,20', 3, 600, 10, 240, 5000, 'item02', 6, 'item01', 80, 0, 1),
('WeaponInfo_06', 'Barrett', 'UI/All0.gun_06', 2, 300, 0.05, 0.05, 5, '320,350,380,410,440,470', '25,29,33,37,41,45', '3.8,3.6,3.4,3.2,3.0,2.8', '88,90,92,94,96,98', '0,8,16,24,32,40', 3, 700, 10, 240, 150, 'item01', 8, 'item01', 100, 0, 1);

CREATE TABLE SkillInfo (ID TEXT PRIMARY KEY, name TEXT, tag TEXT, icon TEXT, num REAL, cold REAL);
INSERT INTO SkillInfo VALUES
('SkillInfo_01', 'Medkit heals half of the HP', 'HealSkill', 'UI/All0.skill_01', 0.5, 10),
('SkillInfo_02', 'Grenade blasts a group', 'GrenadeSkill', 'UI/All0.skill_02', 1.5, 8),
('SkillInfo_03', 'Bomber strikes from the air', 'BomberSkill', 'UI/All0.skill_03', 3, 20),
('SkillInfo_04', 'Rocket launcher', 'RpgSkill', 'UI/All0.skill_04', 2, 15),
('SkillInfo_05', 'HP +20% in this battle', 'HpExtra', 'UI/All0.skill_05', 0.2, 0),
('SkillInfo_06', 'Damage +20% in this battle', 'DmgSkill', 'UI/All0.skill_06', 0.2, 0),
('SkillInfo_07', 'Cash +50% from this battle', 'CashExtra', 'UI/All0.skill_07', 0.5, 0),
('SkillInfo_08', 'Drops +50% in this battle', 'DropExtra', 'UI/All0.skill_08', 0.5, 0),
('SkillInfo_09', 'EXP +50% from this battle', 'ExpExtra', 'UI/All0.skill_09', 0.5, 0),
('SkillInfo_10', 'Energy Extra', 'EnergyExtra', 'UI/All0.skill_10', 1, 0),
('SkillInfo_11', 'One free Medkit in this battle', 'HealExtra', 'UI/All0.skill_11', 1, 0),
('SkillInfo_12', 'One free Grenade in this battle', 'GrenadeExtra', 'UI/All0.skill_12', 1, 0),
('SkillInfo_13', 'One free Air Strike in this battle', 'BomberExtra', 'UI/All0.skill_13', 1, 0);

-- The lottery keys 03-05 hold the wheel's 8 slots in one order (the wheel shows RewardKey_03's).
CREATE TABLE RewardInfo (reward_key TEXT, ItemInfo_ID TEXT, name TEXT, min INTEGER, max INTEGER, weight INTEGER, sample INTEGER);
INSERT INTO RewardInfo VALUES
('RewardKey_03', 'item02', 'Gold', 500, 800, 30, 1), ('RewardKey_03', 'item01', 'Bucks', 5, 10, 10, 1),
('RewardKey_03', 'item03', 'Energy', 5, 5, 15, 1), ('RewardKey_03', 'SkillInfo_01', 'Medkit', 1, 2, 15, 1),
('RewardKey_03', 'SkillInfo_02', 'Grenade', 1, 2, 15, 1), ('RewardKey_03', 'Fragment1', 'Rifle Fragment', 1, 3, 8, 1),
('RewardKey_03', 'Fragment2', 'Sniper Fragment', 1, 3, 5, 1), ('RewardKey_03', 'card01', 'Card A', 1, 1, 2, 1),
('RewardKey_04', 'item02', 'Gold', 100, 300, 40, 1), ('RewardKey_04', 'item01', 'Bucks', 1, 3, 5, 1),
('RewardKey_04', 'item03', 'Energy', 3, 3, 15, 1), ('RewardKey_04', 'SkillInfo_01', 'Medkit', 1, 1, 10, 1),
('RewardKey_04', 'SkillInfo_02', 'Grenade', 1, 1, 10, 1), ('RewardKey_04', 'Fragment1', 'Rifle Fragment', 1, 1, 8, 1),
('RewardKey_04', 'Fragment2', 'Sniper Fragment', 1, 1, 7, 1), ('RewardKey_04', 'card01', 'Card A', 1, 1, 5, 1),
('RewardKey_05', 'item02', 'Gold', 2000, 3000, 25, 1), ('RewardKey_05', 'item01', 'Bucks', 20, 40, 15, 1),
('RewardKey_05', 'item03', 'Energy', 15, 15, 15, 1), ('RewardKey_05', 'SkillInfo_01', 'Medkit', 3, 3, 10, 1),
('RewardKey_05', 'SkillInfo_02', 'Grenade', 3, 3, 10, 1), ('RewardKey_05', 'Fragment1', 'Rifle Fragment', 5, 8, 10, 1),
('RewardKey_05', 'Fragment2', 'Sniper Fragment', 5, 8, 10, 1), ('RewardKey_05', 'card01', 'Card A', 2, 2, 5, 1),
('RewardKey_07', 'item01', 'Bucks', 10, 20, 50, 1), ('RewardKey_07', 'SkillInfo_03', 'Air Strike', 2, 2, 30, 1),
('RewardKey_07', 'Fragment2', 'Sniper Fragment', 5, 5, 20, 1),
('chest01', 'Fragment1', 'Rifle Fragment', 1, 3, 40, 1), ('chest01', 'Fragment2', 'Sniper Fragment', 1, 3, 40, 1), ('chest01', 'card01', 'Card A', 1, 1, 20, 1),
('package_01', 'item02', 'Gold', 2000, 2000, 1, -3), ('package_01', 'SkillInfo_01', 'Medkit', 3, 3, 1, -3),
('package_01', 'WeaponInfo_03', 'AK Assault', 1, 1, 1, -3),
('package_01_display', 'item02', 'Gold', 2000, 2000, 1, -3), ('package_01_display', 'SkillInfo_01', 'Medkit', 3, 3, 1, -3),
('package_01_display', 'WeaponInfo_03', 'AK Assault', 1, 1, 1, -3),
('package_02', 'item02', 'Gold', 5000, 5000, 1, -3), ('package_02', 'SkillInfo_03', 'Air Strike', 3, 3, 1, -3),
('package_02', 'WeaponInfo_04', 'SVD Marksman', 1, 1, 1, -3),
('package_02_display', 'item02', 'Gold', 5000, 5000, 1, -3), ('package_02_display', 'SkillInfo_03', 'Air Strike', 3, 3, 1, -3),
('package_02_display', 'WeaponInfo_04', 'SVD Marksman', 1, 1, 1, -3);

CREATE TABLE Levelup (type TEXT, count INTEGER, hp INTEGER, energy INTEGER, exp INTEGER);
INSERT INTO Levelup VALUES ('item02', 500, 1000, 30, 0), ('item02', 800, 1100, 31, 100), ('item01', 5, 1200, 32, 250), ('item02', 1200, 1300, 33, 450),
('item01', 10, 1400, 34, 700), ('item02', 1600, 1500, 35, 1000), ('item01', 15, 1600, 36, 1400), ('item02', 2000, 1700, 37, 1900), ('item01', 20, 1800, 38, 2500), ('item01', 30, 2000, 40, 3200);

CREATE TABLE Golds (icon TEXT, count INTEGER, price_dollars REAL);
INSERT INTO Golds VALUES ('UI/All0.gold_01', 5000, 0.99), ('UI/All0.gold_02', 28000, 4.99), ('UI/All0.gold_03', 60000, 9.99),
('UI/All0.gold_04', 130000, 19.99), ('UI/All0.gold_05', 350000, 49.99), ('UI/All0.gold_06', 800000, 99.99);
CREATE TABLE Bucks (icon TEXT, count INTEGER, price_dollars REAL);
INSERT INTO Bucks VALUES ('UI/All0.money_01', 50, 0.99), ('UI/All0.money_02', 280, 4.99), ('UI/All0.money_03', 600, 9.99),
('UI/All0.money_04', 1300, 19.99), ('UI/All0.money_05', 3500, 49.99), ('UI/All0.money_06', 8000, 99.99);

CREATE TABLE DailyRewardInfo (name TEXT, icon TEXT, icon2 TEXT, reward_id TEXT, reward_count INTEGER);
INSERT INTO DailyRewardInfo VALUES ('Day 1', 'UI/All0.gold_01', 'UI/All0.day_01', 'item02', 500), ('Day 2', 'UI/All0.power_02', 'UI/All0.day_02', 'item03', 10),
('Day 3', 'UI/All0.gold_02', 'UI/All0.day_03', 'item02', 1000), ('Day 4', 'UI/All0.skill_01', 'UI/All0.day_04', 'SkillInfo_01', 2),
('Day 5', 'UI/All0.money_02', 'UI/All0.day_05', 'item01', 5), ('Day 6', 'UI/All0.lottery_01', 'UI/All0.day_06', 'free_roll', 1),
('Day 7', 'UI/All0.chest_01', 'UI/All0.day_07', 'RewardKey_07', 1);

CREATE TABLE DailyChallengeInfo (id TEXT PRIMARY KEY, group_id INTEGER, name TEXT, description TEXT, key TEXT, count INTEGER, reward_id TEXT, reward_count INTEGER,
  progress INTEGER DEFAULT 0, isDone INTEGER DEFAULT 0, is_rewarded INTEGER DEFAULT 0);
INSERT INTO DailyChallengeInfo (id, group_id, name, description, key, count, reward_id, reward_count) VALUES
('DC_01', 1, 'Hunter', 'Kill 20 enemies', 'og_enemy_killed', 20, 'item02', 300), ('DC_02', 1, 'Slayer', 'Kill 50 enemies', 'og_enemy_killed', 50, 'item02', 800),
('DC_03', 2, 'Sharpshooter', 'Get 5 head shots', 'og_head_shot', 5, 'item01', 2), ('DC_04', 3, 'Trigger Happy', 'Fire 200 shots', 'og_shot_count', 200, 'item02', 300),
('DC_05', 4, 'Demolition', 'Kill 3 enemies with grenades', 'st_grenade_kill', 3, 'SkillInfo_02', 1), ('DC_06', 5, 'Lucky Spin', 'Spin the lottery', 'st_lottery_spin', 1, 'item02', 200),
('DC_07', 6, 'Gunsmith', 'Upgrade a weapon', 'st_weapon_upgrade', 1, 'item01', 2), ('DC_08', 7, 'Combo', 'Make 20 combo hits', 'og_combo_count', 20, 'item02', 400);

CREATE TABLE AchievementInfo (title TEXT, key TEXT, count INTEGER);
INSERT INTO AchievementInfo VALUES ('Collector', 'st_weapon_owned', 3), ('Gambler', 'st_lottery_spin', 10), ('Gunsmith', 'st_weapon_upgrade', 10),
('Impatient', 'st_quick_delivery', 5), ('Demolition Expert', 'st_grenade_kill', 20), ('Air Support', 'st_bomber_kill', 20), ('Field Medic', 'st_heal_intime', 10);

CREATE TABLE MissionGroup (ID TEXT PRIMARY KEY, group_icon TEXT, group_title TEXT, group_info TEXT, group_size TEXT, download_urls TEXT);
INSERT INTO MissionGroup VALUES ('MissionGroup_01', 'UI/All0.chapter_01', 'Chapter 1', 'Desert outpost', '', ''),
('MissionGroup_02', 'UI/All0.chapter_02', 'Chapter 2', 'City streets', '12.5M', 'Terrain_City_1,Terrain_City_2');

CREATE TABLE TaskInfo (ID TEXT PRIMARY KEY, name TEXT, condition TEXT);
INSERT INTO TaskInfo VALUES ('TaskInfo_01', 'Complete the mission', 'og_win'), ('TaskInfo_02', 'Get 3 head shots', 'og_head_shot:3'),
('TaskInfo_03', 'Kill 2 with grenades', 'og_grenade_killed:2'), ('TaskInfo_04', 'Blow up an oil drum', 'og_oildrum_killed:1'),
('TaskInfo_05', 'Kill 2 with air strikes', 'og_bomber_killed:2'), ('TaskInfo_28', 'Defeat the enemy', 'og_win'),
('TaskInfo_29', 'Get 5 head shots', 'og_head_shot:5'), ('TaskInfo_30', 'Kill 3 with grenades', 'og_grenade_killed:3');

CREATE TABLE MissionInfo (ID TEXT PRIMARY KEY, name TEXT, mission_code TEXT, mission_group INTEGER, mission_info TEXT, mission_scene TEXT, type INTEGER,
  night_vision INTEGER, time INTEGER, energy_cost INTEGER, machine_gun_power INTEGER, sniper_power INTEGER, star_limit INTEGER, is_locked INTEGER,
  drop_item1 TEXT, drop_item2 TEXT, drop_item3 TEXT, drop_rate REAL, tasks TEXT, support TEXT, win_trigger TEXT DEFAULT '', lose_trigger TEXT DEFAULT '',
  win_settlement TEXT DEFAULT '', isTried INTEGER DEFAULT 0, isTask1Complete INTEGER DEFAULT 0, isTask2Complete INTEGER DEFAULT 0, isTask3Complete INTEGER DEFAULT 0);
INSERT INTO MissionInfo (ID, name, mission_code, mission_group, mission_info, mission_scene, type, night_vision, time, energy_cost, machine_gun_power,
  sniper_power, star_limit, is_locked, drop_item1, drop_item2, drop_item3, drop_rate, tasks, support) VALUES
('MissionInfo_01', 'First Contact', '1.1', 1, 'Clear the outpost.', 'Terrain_Desert_1', 1, 0, 180, 3, 100, 100, 0, 0, 'item02', 'part_frag_att', '', 0.3, 'TaskInfo_01,TaskInfo_02,TaskInfo_04', ''),
('MissionInfo_02', 'Sand Storm', '1.2', 1, 'Hold the road.', 'Terrain_Desert_1', 1, 0, 180, 3, 120, 110, 0, 1, 'item02', 'part_frag_cri', '', 0.3, 'TaskInfo_01,TaskInfo_02,TaskInfo_03', ''),
('MissionInfo_03', 'Night Raid', '1.3', 1, 'Strike at night.', 'Terrain_Desert_2', 2, 1, 200, 4, 150, 140, 0, 1, 'item02', 'part_frag_rld', 'Fragment1', 0.3, 'TaskInfo_01,TaskInfo_03,TaskInfo_04', 'WeaponInfo_03'),
('MissionInfo_04', 'Silent Eye', '1.4', 1, 'Scan the camp unseen.', 'Terrain_Desert_2', 3, 0, 200, 4, 160, 180, 0, 1, 'item02', 'part_frag_acc', '', 0.3, 'TaskInfo_01,TaskInfo_02,TaskInfo_05', 'WeaponInfo_04'),
('MissionInfo_05', 'City Gate', '2.1', 2, 'Break into the city.', 'Terrain_City_1', 1, 0, 240, 5, 200, 180, 6, 1, 'item02', 'part_frag_att', 'Fragment2', 0.3, 'TaskInfo_01,TaskInfo_03,TaskInfo_05', ''),
('MissionInfo_06', 'Rooftops', '2.2', 2, 'Clear the rooftops.', 'Terrain_City_1', 2, 0, 240, 5, 220, 240, 8, 1, 'item02', 'part_frag_cri', '', 0.3, 'TaskInfo_01,TaskInfo_02,TaskInfo_04', ''),
('MissionInfo_07', 'Last Stand', '2.3', 2, 'Defend the square.', 'Terrain_City_2', 4, 1, 300, 6, 260, 260, 10, 1, 'item02', 'part_frag_rld', 'part_frag_acc', 0.3, 'TaskInfo_01,TaskInfo_02,TaskInfo_05', 'WeaponInfo_05'),
('MissionInfo_Pvp', 'MissionInfo_Pvp', 'PVP', 0, 'Fight another player.', 'Terrain_City_1', 5, 0, 240, 3, 0, 0, 0, 0, '', '', '', 0, 'TaskInfo_28,TaskInfo_29,TaskInfo_30', '');
UPDATE MissionInfo SET lose_trigger = 'Hostage' WHERE ID = 'MissionInfo_02';
UPDATE MissionInfo SET win_trigger = 'Target', lose_trigger = 'TNT' WHERE ID = 'MissionInfo_04';

CREATE TABLE CharacterInfo (ID TEXT PRIMARY KEY, name TEXT, icon TEXT, type TEXT, path TEXT, hp INTEGER, atk INTEGER, power INTEGER, exp INTEGER, money INTEGER,
  level INTEGER, rage REAL, weapon1 TEXT, weapon2 TEXT, SkillInfo_ID_1 TEXT, SkillInfo_ID_2 TEXT, SkillInfo_ID_3 TEXT, mask_list TEXT);
INSERT INTO CharacterInfo VALUES
('Character_01', 'Rifleman', 'UI/All0.head_01', 'Soldier', 'Prefabs/Enemy/soldier_01', 300, 20, 100, 10, 20, 1, 0.5, 'WeaponInfo_01', 'WeaponInfo_02', '', '', '', 'none'),
('Character_02', 'Grenadier', 'UI/All0.head_02', 'Soldier', 'Prefabs/Enemy/soldier_02', 400, 25, 140, 15, 30, 2, 0.7, 'WeaponInfo_03', 'WeaponInfo_02', 'SkillInfo_02', 'SkillInfo_04', '', 'mask_01'),
('Character_03', 'Medic', 'UI/All0.head_03', 'Soldier', 'Prefabs/Enemy/soldier_03', 350, 15, 90, 12, 25, 2, 0.4, 'WeaponInfo_01', 'WeaponInfo_02', 'SkillInfo_01', '', '', 'none'),
('Character_04', 'Oil Drum', 'UI/All0.oil_01', 'OilDrum', 'oil', 50, 200, 300, 0, 0, 1, 0, '', '', '', '', '', 'none'),
('Character_05', 'Hostage', 'UI/All0.head_05', 'Hostage', 'Prefabs/Enemy/hostage_01', 100, 0, 0, 0, 0, 1, 0, '', '', '', '', '', 'none'),
('Character_06', 'Commander', 'UI/All0.head_06', 'Boss', 'Prefabs/Enemy/boss_01', 2000, 40, 300, 100, 200, 30, 0.9, 'WeaponInfo_05', 'WeaponInfo_02', 'SkillInfo_02', 'SkillInfo_04', 'SkillInfo_01', 'none'),
('Character_07', 'Sapper', 'UI/All0.head_07', 'TNT', 'Prefabs/Enemy/sapper_01', 200, 0, 50, 20, 30, 2, 0.5, '', '', '', '', '', 'none'),
('Character_08', 'Armored Car', 'UI/All0.car_01', 'Carrier', 'Prefabs/Enemy/carrier_01', 1500, 30, 400, 80, 150, 5, 0.6, 'WeaponInfo_05', '', 'SkillInfo_04', '', '', 'none'),
('Character_09', 'Drone', 'UI/All0.uav_01', 'Uav', 'Prefabs/Enemy/uav_01', 400, 15, 120, 30, 50, 3, 0.5, 'WeaponInfo_01', '', '', '', '', 'none');

CREATE TABLE AIInfo (ID TEXT PRIMARY KEY, mission_id TEXT, character_id TEXT, group_id TEXT, spawn_id TEXT, gen_condition TEXT, tag TEXT, ai TEXT);
INSERT INTO AIInfo VALUES
('AI_0101', 'MissionInfo_01', 'Character_01', '1.0', 'A01', '', '', '1:B01,8:Patrol'),
('AI_0102', 'MissionInfo_01', 'Character_01', '1.0', 'A02', '', '', '2:B02'),
('AI_0103', 'MissionInfo_01', 'Character_04', '1.0', 'A03', '', '', ''),
('AI_0104', 'MissionInfo_01', 'Character_02', '2.0', 'A04', 'group_1_killed:2', '', '1:B03,w3:GrenadeSkill'),
('AI_0201', 'MissionInfo_02', 'Character_01', '1.0', 'A01', '', '', '1:B01'),
('AI_0202', 'MissionInfo_02', 'Character_03', '1.0', 'A02', '', '', '2:B02,w2:HealSkill'),
('AI_0203', 'MissionInfo_02', 'Character_05', '1.0', 'A05', '', 'Hostage', '1:B05'),
('AI_0204', 'MissionInfo_02', 'Character_02', '2.0', 'A04', 'group_1_killed:2', '', '1:B03,w3:GrenadeSkill,w6:Disappear'),
('AI_0301', 'MissionInfo_03', 'Character_01', '1.0', 'A03', '', '', '0:Patrol,w1:B03'),
('AI_0302', 'MissionInfo_03', 'Character_01', '1.0', 'A04', '', '', '0:Idle,4:Disappear'),
('AI_0303', 'MissionInfo_03', 'Character_02', '1.0', 'A01', '', '', '1:B01,10:GrenadeSkill,16:RpgSkill'),
('AI_0304', 'MissionInfo_03', 'Character_03', '1.0', 'A02', '', '', '1:B02,10:HealSkill'),
('AI_0401', 'MissionInfo_04', 'Character_01', '1.0', 'A01', '', 'Target', '1:B01'),
('AI_0402', 'MissionInfo_04', 'Character_07', '1.0', 'A02', '', 'TNT', '1:B02,3:TNT'),
('AI_0501', 'MissionInfo_05', 'Character_01', '1.0', 'A01', '', '', '1:B01,3:Gen'),
('AI_0502', 'MissionInfo_05', 'Character_08', '2.0', 'C01', 'carrier_gen:Character_01', '', '1:C02,8:RpgSkill'),
('AI_0503', 'MissionInfo_05', 'Character_09', '2.0', 'D01', '', '', '1:D02'),
('AI_0701', 'MissionInfo_07', 'Character_06', '1.0', 'A01', '', '', '0:Boss,1:B01'),
('AI_Pvp01', 'MissionInfo_Pvp', 'Character_01', '1.0', 'A01', '', '', '1:B01');
