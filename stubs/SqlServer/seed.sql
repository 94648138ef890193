-- Seed data for the SQL Server stand-in (the tables of src/CashStar.DataAccess/Config.sql).
-- SecurityToken is AES-encrypted with the AESKey/AESIV of the App.config files ("marspassword").
INSERT INTO [Config].[Brand] (Name, SecurityToken, APIKey, EndpointUrl, ServiceImplementationName, MerchantCode) VALUES (N'Sample Books', NULL, NULL, NULL, N'CashStar', N'SAMPLEBOOKS')
INSERT INTO [Config].[Brand] (Name, SecurityToken, APIKey, EndpointUrl, ServiceImplementationName, MerchantCode) VALUES (N'CashStarAPIDefault', N'd0TKZbU7gMCP0wPvaEiVZg==', N'marsapikey', NULL, N'CashStarAPI', NULL)
INSERT INTO [Config].[Message] (MessageTypeId, LanguageCode, MessageText) VALUES (1, N'en-US', N'the email address you gave us')
INSERT INTO [Config].[Message] (MessageTypeId, LanguageCode, MessageText) VALUES (2, N'en-US', N'the last four digits of your phone number')
GO
