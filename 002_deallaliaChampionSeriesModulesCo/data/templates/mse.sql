-- Championship template "mse" (templates\mse.csp; DbTemplates.GetTemplateName(DbTemplate.mse)).
-- Schema and reference data are the common part; this file adds what belongs to the template.
.read data/templates/championship.sql
INSERT INTO CS_SETTINGS (param, val) VALUES ('ruleset', '12-2024 (V6.023)');
INSERT INTO CS_SETTINGS (param, val) VALUES ('rulesetYear', '2026');
INSERT INTO CS_SETTINGS (param, val) VALUES ('rulesetAssociation', '');
