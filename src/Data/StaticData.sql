-- Static game database, downloaded by the client (StoreManager.DownloadDatabase) and read by DBManager.
-- Plain SQLite, the whole file runs in one go. Table and column names are the ones DBManager reads.
-- Enum numbers stored here:
--   Faction (= the faction jewels' JewelType values): Fire 4, Water 8, Earth 16
--   CardType: Hero 0, Leader 1
--   CardRarity: Common 1, Uncommon 2, Rare 3, Epic 4, Legendary 5
--   ChestType (Chest.id): FREE 1, STAR 2, WOODEN 3, SILVER 4, GOLD 5, EMERALD 6, SUPER 7, MEGA 8, DREAM 9
--   SkillFunctionType (primary_skill_function_id, MetaSkill.skill_function_id): CreateComboTiles 1, Heal 2,
--     Attack 3, BoostAttack 4, DecreaseAttack 5, AlterBoardDrag 6, HealPercentage 7, StealMana 8,
--     StealMoves 9, AddMoves 10, StealHP 11

-- Player levels: experience is the total a profile needs to reach the level, hp_tile is that level's HP tile value.
CREATE TABLE UserExperience (
	id INTEGER PRIMARY KEY,
	level INTEGER NOT NULL,
	experience INTEGER NOT NULL,
	hp_tile INTEGER NOT NULL
);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (1, 1, 0, 10);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (2, 2, 20, 12);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (3, 3, 50, 14);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (4, 4, 100, 16);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (5, 5, 180, 18);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (6, 6, 300, 20);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (7, 7, 480, 22);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (8, 8, 720, 24);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (9, 9, 1050, 26);
INSERT INTO UserExperience (id, level, experience, hp_tile) VALUES (10, 10, 1500, 28);

-- Hero cards. hp and skill parameters are per level, in MetaHeroLevel.
CREATE TABLE MetaHero (
	id INTEGER PRIMARY KEY,
	animation_id TEXT NOT NULL,
	name TEXT NOT NULL,
	faction INTEGER NOT NULL,
	card_type INTEGER NOT NULL,
	card_rarity INTEGER NOT NULL,
	primary_skill_function_id INTEGER NOT NULL,
	primary_skill_mana_required INTEGER NOT NULL,
	max_level INTEGER NOT NULL,
	silver_cost INTEGER NOT NULL,
	gold_cost INTEGER NOT NULL,
	sale_cost INTEGER NOT NULL,
	title TEXT NOT NULL,
	description TEXT NOT NULL,
	skill_description TEXT NOT NULL,
	animation_scale REAL NOT NULL,
	arena_level INTEGER NOT NULL
);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (1, 'frost_warden', 'Frost Warden', 8, 0, 3, 6, 12, 8, 40, 20, 10, 'Ice Binder', 'Guards the northern lakes.', 'Freezes the board: tiles move at {0} speed for {1} seconds.', 1.0, 1);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (2, 'stone_golem', 'Stone Golem', 16, 0, 3, 6, 12, 8, 40, 20, 10, 'Rock Shaper', 'Wakes when the mountain calls.', 'Drops rocks on the board: tiles move at {0} speed for {1} seconds.', 1.0, 2);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (3, 'ember_archer', 'Ember Archer', 4, 0, 1, 3, 8, 10, 10, 5, 2, 'Burning Arrow', 'Shoots arrows of living flame.', 'Deals {0} damage to the opponent.', 1.0, 1);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (4, 'tide_healer', 'Tide Healer', 8, 0, 1, 2, 8, 10, 10, 5, 2, 'Sea Mender', 'Heals with the rising tide.', 'Heals {0} HP.', 1.0, 1);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (5, 'moss_druid', 'Moss Druid', 16, 0, 1, 7, 10, 10, 10, 5, 2, 'Forest Keeper', 'Speaks for the old trees.', 'Heals {0} HP.', 1.0, 1);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (6, 'flame_knight', 'Flame Knight', 4, 0, 2, 4, 10, 9, 20, 10, 5, 'Blazing Blade', 'Fights at the front of every battle.', 'Boosts attack by {0} percent for {1} turns.', 1.0, 1);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (7, 'reef_guard', 'Reef Guard', 8, 0, 2, 5, 10, 9, 20, 10, 5, 'Coral Shield', 'Holds the reef against all comers.', 'Lowers the opponent''s attack by {0} percent for {1} turns.', 1.0, 2);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (8, 'thorn_witch', 'Thorn Witch', 16, 0, 4, 8, 14, 6, 100, 50, 25, 'Bramble Queen', 'Her thorns drink magic.', 'Steals {0} percent of the opponent''s mana.', 1.0, 2);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (9, 'ash_shaman', 'Ash Shaman', 4, 0, 4, 1, 14, 6, 100, 50, 25, 'Cinder Caller', 'Turns the board to flame.', 'Turns {0} tiles into combo tiles.', 1.0, 2);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (10, 'storm_caller', 'Storm Caller', 8, 0, 5, 9, 16, 4, 400, 200, 100, 'Thunder Voice', 'The storm answers her.', 'Steals {0} moves from the opponent.', 1.0, 3);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (11, 'time_sage', 'Time Sage', 16, 0, 3, 10, 12, 8, 40, 20, 10, 'Hourglass Monk', 'Bends the sand of time.', 'Adds {0} moves.', 1.0, 3);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (12, 'blood_drinker', 'Blood Drinker', 4, 0, 4, 11, 14, 6, 100, 50, 25, 'Night Hunter', 'Feeds on the strength of foes.', 'Steals {0} HP from the opponent.', 1.0, 3);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (13, 'pyra', 'Pyra', 4, 1, 1, 3, 30, 10, 10, 5, 2, 'Fire Leader', 'Leads the armies of flame.', 'Deals {0} damage to the opponent.', 1.0, 0);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (14, 'nerea', 'Nerea', 8, 1, 1, 2, 30, 10, 10, 5, 2, 'Water Leader', 'Leads the armies of the sea.', 'Heals {0} HP.', 1.0, 0);
INSERT INTO MetaHero (id, animation_id, name, faction, card_type, card_rarity, primary_skill_function_id, primary_skill_mana_required, max_level, silver_cost, gold_cost, sale_cost, title, description, skill_description, animation_scale, arena_level) VALUES (15, 'gaia', 'Gaia', 16, 1, 1, 4, 30, 10, 10, 5, 2, 'Earth Leader', 'Leads the armies of the land.', 'Boosts attack by {0} percent for {1} turns.', 1.0, 0);

-- A hero's HP and primary skill parameters at each level.
CREATE TABLE MetaHeroLevel (
	id INTEGER PRIMARY KEY,
	hero_id INTEGER NOT NULL,
	level INTEGER NOT NULL,
	hp INTEGER NOT NULL,
	skill_function_parameters TEXT NOT NULL
);
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (1, 1, 1, 260, '0.5,7,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (2, 1, 2, 286, '0.5,8,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (3, 1, 3, 312, '0.5,9,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (4, 1, 4, 338, '0.5,10,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (5, 1, 5, 364, '0.5,11,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (6, 1, 6, 390, '0.5,12,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (7, 1, 7, 416, '0.5,13,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (8, 1, 8, 442, '0.5,14,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (9, 2, 1, 320, '0.5,7,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (10, 2, 2, 352, '0.5,8,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (11, 2, 3, 384, '0.5,9,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (12, 2, 4, 416, '0.5,10,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (13, 2, 5, 448, '0.5,11,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (14, 2, 6, 480, '0.5,12,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (15, 2, 7, 512, '0.5,13,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (16, 2, 8, 544, '0.5,14,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (17, 3, 1, 200, '120');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (18, 3, 2, 220, '140');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (19, 3, 3, 240, '160');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (20, 3, 4, 260, '180');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (21, 3, 5, 280, '200');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (22, 3, 6, 300, '220');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (23, 3, 7, 320, '240');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (24, 3, 8, 340, '260');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (25, 3, 9, 360, '280');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (26, 3, 10, 380, '300');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (27, 4, 1, 210, '150');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (28, 4, 2, 231, '180');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (29, 4, 3, 252, '210');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (30, 4, 4, 273, '240');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (31, 4, 5, 294, '270');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (32, 4, 6, 315, '300');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (33, 4, 7, 336, '330');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (34, 4, 8, 357, '360');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (35, 4, 9, 378, '390');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (36, 4, 10, 399, '420');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (37, 5, 1, 230, '10');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (38, 5, 2, 253, '12');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (39, 5, 3, 276, '14');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (40, 5, 4, 299, '16');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (41, 5, 5, 322, '18');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (42, 5, 6, 345, '20');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (43, 5, 7, 368, '22');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (44, 5, 8, 391, '24');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (45, 5, 9, 414, '26');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (46, 5, 10, 437, '28');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (47, 6, 1, 280, '50,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (48, 6, 2, 308, '60,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (49, 6, 3, 336, '70,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (50, 6, 4, 364, '80,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (51, 6, 5, 392, '90,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (52, 6, 6, 420, '100,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (53, 6, 7, 448, '110,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (54, 6, 8, 476, '120,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (55, 6, 9, 504, '130,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (56, 7, 1, 300, '25,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (57, 7, 2, 330, '30,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (58, 7, 3, 360, '35,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (59, 7, 4, 390, '40,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (60, 7, 5, 420, '45,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (61, 7, 6, 450, '50,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (62, 7, 7, 480, '55,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (63, 7, 8, 510, '60,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (64, 7, 9, 540, '65,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (65, 8, 1, 240, '25');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (66, 8, 2, 264, '30');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (67, 8, 3, 288, '35');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (68, 8, 4, 312, '40');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (69, 8, 5, 336, '45');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (70, 8, 6, 360, '50');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (71, 9, 1, 250, '3,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (72, 9, 2, 275, '4,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (73, 9, 3, 300, '5,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (74, 9, 4, 325, '6,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (75, 9, 5, 350, '7,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (76, 9, 6, 375, '8,1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (77, 10, 1, 260, '1');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (78, 10, 2, 286, '2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (79, 10, 3, 312, '3');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (80, 10, 4, 338, '4');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (81, 11, 1, 220, '2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (82, 11, 2, 242, '3');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (83, 11, 3, 264, '4');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (84, 11, 4, 286, '5');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (85, 11, 5, 308, '6');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (86, 11, 6, 330, '7');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (87, 11, 7, 352, '8');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (88, 11, 8, 374, '9');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (89, 12, 1, 260, '100');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (90, 12, 2, 286, '120');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (91, 12, 3, 312, '140');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (92, 12, 4, 338, '160');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (93, 12, 5, 364, '180');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (94, 12, 6, 390, '200');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (95, 13, 1, 500, '300');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (96, 13, 2, 550, '350');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (97, 13, 3, 600, '400');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (98, 13, 4, 650, '450');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (99, 13, 5, 700, '500');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (100, 13, 6, 750, '550');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (101, 13, 7, 800, '600');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (102, 13, 8, 850, '650');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (103, 13, 9, 900, '700');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (104, 13, 10, 950, '750');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (105, 14, 1, 520, '300');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (106, 14, 2, 572, '350');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (107, 14, 3, 624, '400');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (108, 14, 4, 676, '450');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (109, 14, 5, 728, '500');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (110, 14, 6, 780, '550');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (111, 14, 7, 832, '600');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (112, 14, 8, 884, '650');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (113, 14, 9, 936, '700');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (114, 14, 10, 988, '750');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (115, 15, 1, 540, '60,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (116, 15, 2, 594, '70,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (117, 15, 3, 648, '80,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (118, 15, 4, 702, '90,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (119, 15, 5, 756, '100,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (120, 15, 6, 810, '110,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (121, 15, 7, 864, '120,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (122, 15, 8, 918, '130,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (123, 15, 9, 972, '140,2');
INSERT INTO MetaHeroLevel (id, hero_id, level, hp, skill_function_parameters) VALUES (124, 15, 10, 1026, '150,2');

-- Skill definitions, parameters is the text the skill function parses.
CREATE TABLE MetaSkill (
	id INTEGER PRIMARY KEY,
	skill_function_id INTEGER NOT NULL,
	parameters TEXT NOT NULL,
	mana_required INTEGER NOT NULL,
	title TEXT NOT NULL,
	description TEXT NOT NULL
);
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (1, 1, '3,1', 14, 'Combo Tiles', 'Turns {0} tiles into combo tiles.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (2, 2, '150', 8, 'Heal', 'Heals {0} HP.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (3, 3, '120', 8, 'Attack', 'Deals {0} damage to the opponent.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (4, 4, '50,2', 10, 'Boost Attack', 'Boosts attack by {0} percent for {1} turns.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (5, 5, '25,2', 10, 'Weaken', 'Lowers the opponent''s attack by {0} percent for {1} turns.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (6, 6, '0.5,8,1', 12, 'Slow Board', 'Tiles move at {0} speed for {1} seconds.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (7, 7, '10', 10, 'Heal Percentage', 'Heals {0} percent of max HP.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (8, 8, '25', 14, 'Steal Mana', 'Steals {0} percent of the opponent''s mana.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (9, 9, '1', 16, 'Steal Moves', 'Steals {0} moves from the opponent.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (10, 10, '2', 12, 'Add Moves', 'Adds {0} moves.');
INSERT INTO MetaSkill (id, skill_function_id, parameters, mana_required, title, description) VALUES (11, 11, '100', 14, 'Steal HP', 'Steals {0} HP from the opponent.');

-- Chest types. id is the ChestType value. time_to_unlock and cool_down_time are in seconds. gem_cost is the
-- chest's price in gems; a battle chest's is what opening it still locked costs (M3Utils.GetGemsCost of its
-- unlock time at the default 0.01 gems a second).
CREATE TABLE Chest (
	id INTEGER PRIMARY KEY,
	name TEXT NOT NULL,
	time_to_unlock INTEGER NOT NULL,
	cool_down_time INTEGER NOT NULL,
	gold_cost INTEGER NOT NULL,
	gem_cost INTEGER NOT NULL
);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (1, 'Free', 0, 14400, 0, 0);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (2, 'Star', 0, 86400, 0, 0);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (3, 'Wooden', 900, 0, 0, 9);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (4, 'Silver', 10800, 0, 0, 108);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (5, 'Gold', 28800, 0, 0, 288);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (6, 'Emerald', 43200, 0, 0, 432);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (7, 'Super', 0, 0, 0, 100);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (8, 'Mega', 0, 0, 0, 250);
INSERT INTO Chest (id, name, time_to_unlock, cool_down_time, gold_cost, gem_cost) VALUES (9, 'Dream', 0, 0, 0, 500);

-- A chest's rewards in an arena. card_prob: percent per rarity letter (C common, U uncommon, R rare, E epic,
-- L legendary). card_musthave: guaranteed cards as letter and count, e.g. 'R2E1'. gems_range and gold_range: 'min-max'.
CREATE TABLE ChestDetail (
	id INTEGER PRIMARY KEY,
	chest_id INTEGER NOT NULL,
	arena_level INTEGER NOT NULL,
	card_count INTEGER NOT NULL,
	card_prob TEXT NOT NULL,
	card_musthave TEXT NOT NULL,
	gems_range TEXT NOT NULL,
	gold_range TEXT NOT NULL
);
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (1, 1, 1, 2, 'C80,U15,R5,E0,L0', '', '0-0', '5-10');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (2, 2, 1, 6, 'C60,U25,R12,E3,L0', 'R1', '0-2', '30-60');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (3, 3, 1, 3, 'C75,U20,R5,E0,L0', '', '0-0', '10-20');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (4, 4, 1, 6, 'C65,U25,R9,E1,L0', '', '0-1', '30-50');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (5, 5, 1, 12, 'C55,U28,R14,E3,L0', 'R1', '1-3', '80-120');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (6, 6, 1, 20, 'C45,U30,R18,E6,L1', 'R2E1', '2-5', '150-250');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (7, 7, 1, 15, 'C50,U28,R16,E5,L1', 'R2', '0-0', '100-160');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (8, 8, 1, 30, 'C45,U28,R18,E7,L2', 'R4E1', '0-0', '250-400');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (9, 9, 1, 60, 'C40,U27,R20,E10,L3', 'R8E2L1', '0-0', '600-900');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (10, 1, 2, 2, 'C80,U15,R5,E0,L0', '', '0-0', '10-20');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (11, 2, 2, 8, 'C60,U25,R12,E3,L0', 'R1', '0-2', '60-120');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (12, 3, 2, 4, 'C75,U20,R5,E0,L0', '', '0-0', '20-40');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (13, 4, 2, 8, 'C65,U25,R9,E1,L0', '', '0-1', '60-100');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (14, 5, 2, 16, 'C55,U28,R14,E3,L0', 'R1', '1-3', '160-240');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (15, 6, 2, 26, 'C45,U30,R18,E6,L1', 'R2E1', '2-5', '300-500');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (16, 7, 2, 20, 'C50,U28,R16,E5,L1', 'R2', '0-0', '200-320');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (17, 8, 2, 40, 'C45,U28,R18,E7,L2', 'R4E1', '0-0', '500-800');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (18, 9, 2, 80, 'C40,U27,R20,E10,L3', 'R8E2L1', '0-0', '1200-1800');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (19, 1, 3, 3, 'C80,U15,R5,E0,L0', '', '0-0', '15-30');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (20, 2, 3, 10, 'C60,U25,R12,E3,L0', 'R1', '0-2', '90-180');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (21, 3, 3, 5, 'C75,U20,R5,E0,L0', '', '0-0', '30-60');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (22, 4, 3, 10, 'C65,U25,R9,E1,L0', '', '0-1', '90-150');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (23, 5, 3, 20, 'C55,U28,R14,E3,L0', 'R1', '1-3', '240-360');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (24, 6, 3, 33, 'C45,U30,R18,E6,L1', 'R2E1', '2-5', '450-750');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (25, 7, 3, 25, 'C50,U28,R16,E5,L1', 'R2', '0-0', '300-480');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (26, 8, 3, 50, 'C45,U28,R18,E7,L2', 'R4E1', '0-0', '750-1200');
INSERT INTO ChestDetail (id, chest_id, arena_level, card_count, card_prob, card_musthave, gems_range, gold_range) VALUES (27, 9, 3, 100, 'C40,U27,R20,E10,L3', 'R8E2L1', '0-0', '1800-2700');

-- Arenas, numbered from 1 with no gaps, trophies is the trophy count an arena starts at.
CREATE TABLE ArenaDetail (
	id INTEGER PRIMARY KEY,
	name TEXT NOT NULL,
	trophies INTEGER NOT NULL
);
INSERT INTO ArenaDetail (id, name, trophies) VALUES (1, 'Goblin Camp', 0);
INSERT INTO ArenaDetail (id, name, trophies) VALUES (2, 'Crystal Caves', 400);
INSERT INTO ArenaDetail (id, name, trophies) VALUES (3, 'Dragon Peak', 800);

-- Cards and gold needed to reach a level, per rarity (CardRarity value), and the player experience reaching it gives.
-- Level 1 is the level a card starts at.
CREATE TABLE CardLevelUp (
	id INTEGER PRIMARY KEY,
	rarity INTEGER NOT NULL,
	level INTEGER NOT NULL,
	cards INTEGER NOT NULL,
	gold INTEGER NOT NULL,
	experience INTEGER NOT NULL
);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (1, 1, 1, 0, 0, 0);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (2, 1, 2, 2, 5, 4);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (3, 1, 3, 4, 20, 5);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (4, 1, 4, 10, 50, 6);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (5, 1, 5, 20, 150, 10);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (6, 1, 6, 50, 400, 25);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (7, 1, 7, 100, 1000, 50);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (8, 1, 8, 200, 2000, 100);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (9, 1, 9, 400, 4000, 200);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (10, 1, 10, 800, 8000, 400);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (11, 2, 1, 0, 0, 0);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (12, 2, 2, 1, 10, 6);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (13, 2, 3, 2, 40, 10);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (14, 2, 4, 5, 100, 25);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (15, 2, 5, 10, 300, 50);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (16, 2, 6, 25, 800, 100);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (17, 2, 7, 50, 2000, 200);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (18, 2, 8, 100, 4000, 400);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (19, 2, 9, 200, 8000, 800);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (20, 3, 1, 0, 0, 0);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (21, 3, 2, 1, 15, 10);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (22, 3, 3, 1, 60, 25);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (23, 3, 4, 3, 150, 50);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (24, 3, 5, 6, 450, 100);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (25, 3, 6, 16, 1200, 200);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (26, 3, 7, 33, 3000, 400);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (27, 3, 8, 66, 6000, 800);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (28, 4, 1, 0, 0, 0);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (29, 4, 2, 1, 20, 25);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (30, 4, 3, 1, 80, 50);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (31, 4, 4, 2, 200, 100);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (32, 4, 5, 5, 600, 200);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (33, 4, 6, 12, 1600, 400);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (34, 5, 1, 0, 0, 0);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (35, 5, 2, 1, 25, 50);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (36, 5, 3, 1, 100, 100);
INSERT INTO CardLevelUp (id, rarity, level, cards, gold, experience) VALUES (37, 5, 4, 2, 250, 200);

-- Tips shown while loading.
CREATE TABLE GameTips (
	id INTEGER PRIMARY KEY,
	tip TEXT NOT NULL
);
INSERT INTO GameTips (id, tip) VALUES (1, 'Match tiles of your leader''s faction to charge the leader skill.');
INSERT INTO GameTips (id, tip) VALUES (2, 'Attack tiles hit the opponent directly, health tiles heal your heroes.');
INSERT INTO GameTips (id, tip) VALUES (3, 'Match four or more tiles to make a special jewel.');
INSERT INTO GameTips (id, tip) VALUES (4, 'Upgrade your cards to give heroes more HP and stronger skills.');
INSERT INTO GameTips (id, tip) VALUES (5, 'Win battles to earn trophies and reach new arenas.');
INSERT INTO GameTips (id, tip) VALUES (6, 'Start unlocking a chest before you leave: it keeps unlocking while you are away.');
INSERT INTO GameTips (id, tip) VALUES (7, 'A free chest comes every few hours. Do not forget to open it.');

-- Chests sold for gems, slot is the shop position (0, 1, 2), reward_chest_type the ChestType bought.
CREATE TABLE StoreChest (
	id INTEGER PRIMARY KEY,
	slot INTEGER NOT NULL,
	name TEXT NOT NULL,
	gems_price INTEGER NOT NULL,
	reward_chest_type INTEGER NOT NULL
);
INSERT INTO StoreChest (id, slot, name, gems_price, reward_chest_type) VALUES (1, 0, 'Super', 100, 7);
INSERT INTO StoreChest (id, slot, name, gems_price, reward_chest_type) VALUES (2, 1, 'Mega', 250, 8);
INSERT INTO StoreChest (id, slot, name, gems_price, reward_chest_type) VALUES (3, 2, 'Dream', 500, 9);

-- Gold packs sold for gems, slot is the shop position (0, 1, 2).
CREATE TABLE StoreGold (
	id INTEGER PRIMARY KEY,
	slot INTEGER NOT NULL,
	name TEXT NOT NULL,
	gold_reward INTEGER NOT NULL,
	gems_price INTEGER NOT NULL
);
INSERT INTO StoreGold (id, slot, name, gold_reward, gems_price) VALUES (11, 0, 'Pouch of Gold', 1000, 60);
INSERT INTO StoreGold (id, slot, name, gold_reward, gems_price) VALUES (12, 1, 'Bucket of Gold', 10000, 500);
INSERT INTO StoreGold (id, slot, name, gold_reward, gems_price) VALUES (13, 2, 'Wagon of Gold', 100000, 4500);

-- Card shop prices per card rarity (CardRarity value): cost of the first card, the multiplier for each
-- next card bought the same day, and how many a day may be bought.
CREATE TABLE CardShopSettings (
	id INTEGER PRIMARY KEY,
	rarity INTEGER NOT NULL,
	cost INTEGER NOT NULL,
	multiplier INTEGER NOT NULL,
	purchase_limit INTEGER NOT NULL
);
INSERT INTO CardShopSettings (id, rarity, cost, multiplier, purchase_limit) VALUES (21, 1, 10, 2, 50);
INSERT INTO CardShopSettings (id, rarity, cost, multiplier, purchase_limit) VALUES (22, 2, 50, 2, 40);
INSERT INTO CardShopSettings (id, rarity, cost, multiplier, purchase_limit) VALUES (23, 3, 100, 2, 30);
INSERT INTO CardShopSettings (id, rarity, cost, multiplier, purchase_limit) VALUES (24, 4, 1000, 2, 10);
INSERT INTO CardShopSettings (id, rarity, cost, multiplier, purchase_limit) VALUES (25, 5, 40000, 2, 1);

-- Gem packs bought in app, product_id is the store product id (StoreConfig).
CREATE TABLE StoreInapp (
	id INTEGER PRIMARY KEY,
	product_id TEXT NOT NULL,
	description TEXT NOT NULL,
	reward_gems INTEGER NOT NULL
);
INSERT INTO StoreInapp (id, product_id, description, reward_gems) VALUES (31, 'com.match3.inapp2', 'Handful of Gems', 80);
INSERT INTO StoreInapp (id, product_id, description, reward_gems) VALUES (32, 'com.match3.inapp5', 'Pile of Gems', 500);
INSERT INTO StoreInapp (id, product_id, description, reward_gems) VALUES (33, 'com.match3.inapp10', 'Bag of Gems', 1200);
INSERT INTO StoreInapp (id, product_id, description, reward_gems) VALUES (34, 'com.match3.inapp30', 'Box of Gems', 2500);
INSERT INTO StoreInapp (id, product_id, description, reward_gems) VALUES (35, 'com.match3.inapp50', 'Chest of Gems', 6500);
INSERT INTO StoreInapp (id, product_id, description, reward_gems) VALUES (36, 'com.match3.inapp100', 'Vault of Gems', 14000);

-- Guild rules (one row): the gems creating a guild costs and the trophies it needs, the name's
-- length range, the description's length, and how many members a guild holds.
CREATE TABLE GuildSettings (
	id INTEGER PRIMARY KEY,
	creation_cost INTEGER NOT NULL,
	required_trophies INTEGER NOT NULL,
	name_length_min INTEGER NOT NULL,
	name_length_max INTEGER NOT NULL,
	desc_length INTEGER NOT NULL,
	members_max_limit INTEGER NOT NULL
);
INSERT INTO GuildSettings (id, creation_cost, required_trophies, name_length_min, name_length_max, desc_length, members_max_limit) VALUES (1, 40, 0, 3, 15, 100, 50);
