-- Championship template "ms_w" (templates\ms_w.csp; DbTemplates.GetTemplateName(DbTemplate.ms_w)).
-- Schema and reference data are the common part; this file adds what belongs to the template.
.read data/templates/championship.sql
INSERT INTO CS_SETTINGS (param, val) VALUES ('ruleset', '12-2024 (V6.023)');
INSERT INTO CS_SETTINGS (param, val) VALUES ('rulesetYear', '2026');
INSERT INTO CS_SETTINGS (param, val) VALUES ('rulesetAssociation', 'WSB');
